using System;
using System.ComponentModel;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.util;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.pickle;
using java.lang;
using java.util;

namespace com.quavavio.starteam
{

    /// <summary>  All objects that are cached by LocalCache are subclasses of
    /// Cacheable.  This requires every object that gets cached to
    /// create something similar to a copy constructor, which implements
    /// object cloning.  This interface is built into Java but not C++,
    /// so we need to define it here.
    /// 
    /// </summary>
    [JavaInterfaces("1;java/lang/Cloneable;")]
    [JavaFlags(0x420)]
    public abstract partial class Cacheable : ICloneable
    {

        /// This is here to avoid field initializers.
        [JavaFlags(0x8002)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private void initFields()
        {
            // A newly created object starts out clean. Only setDirty changes this flag.
            m_bDirty = false;
        }


        [JavaFlags(0x00000000)]
		internal Cacheable()
        {
            Cacheable self = this;
            self.initFields();
        }


        /// <returns> the unique ID of the shared object; the caches key their contents by it
        /// </returns>
        [JavaFlags(0x00000000)]
        internal abstract int getID();


        /// <returns> true if this object holds the same values as the passed in object
        /// </returns>
        [JavaFlags(0x00000001)]
        public abstract bool isEqualTo(Cacheable @object);


        /// <summary>  Cloneable: the clone of a cached object is its copy. </summary>
        object ICloneable.Clone()
        {
            return copy();
        }


        /// <returns> a deep copy of the object
        /// </returns>
        [JavaFlags(0x00000000)]
        internal virtual object copy()
        {
            try
            {
                return MemberwiseClone();
            }
            catch (CloneNotSupportedException e)
            {
                // When cloning fails, null is returned after the internal error is reported, so
                // callers that cast the result get null.
                Assert.internalError("Cacheable.copy()", e);
            }
            return null;
        }


        /// <summary>  Set the dirty flag for this object.  This can be used to temporarily
        /// mark this instance as dirty while stuff gets shuffled around in the cache.
        /// 
        /// </summary>
        /// <param name="bDirty">true the mark the object as dirty, or false to clear
        /// its dirty flag
        /// </param>
        [JavaFlags(0x00000000)]
        internal virtual void setDirty(bool bDirty)
        {
            m_bDirty = bDirty;
        }


        /// <returns> true if the object has been modified since it was cached.
        /// </returns>
        [JavaFlags(0x00000000)]
        internal virtual bool isDirty()
        {
            return m_bDirty;
        }


        [JavaFlags(0x8004)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual object MemberwiseClone()
        {
            // The result of this call is discarded. The clone returned is the runtime memberwise
            // copy.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }


        [JavaFlags(0x8001)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    } // End of class Cacheable


    /// <summary>  CacheRef is the base class for all references into the LocalCache.
    /// It consists mainly of a reference to the shared object, and a
    /// reference to any listeners that are associated with it.
    /// 
    /// <P>Most subclasses of CacheRef duplicate the non-transient data that is
    /// stored within their shared object.  For example, Name, StructureInfo
    /// all need to call {@link Cacheable#copy copy}, and
    /// set up the new CacheRef object to point to the new Cacheable copy.
    /// </summary>

    [JavaInterfaces("1;java/lang/Cloneable;")]
    [JavaFlags(0x420)]
    public abstract partial class CacheRef : ICloneable
    {

        /// This is here to avoid field initializers.
        [JavaFlags(0x8002)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private void initFields()
        {
            m_cacheable = null;
        }


        [JavaFlags(0x00000000)]
		internal CacheRef(Cacheable obj)
        {
            CacheRef self = this;
            self.initFields();
            m_cacheable = obj;
        }


        [JavaFlags(0x0004)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            CacheRef clone = (CacheRef)base.MemberwiseClone();
            // The clone keeps the same shared Cacheable. Subclasses that need their own data must
            // copy it and call setCachedObject.
            clone.m_cacheable = m_cacheable;
            return clone;
        }



        /// <summary>  Cloneable: a clone shares the same cached object. </summary>
        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }


        /// <returns> the unique ID of the shared object this CacheRef refers to, or -1
        /// when it refers to none
        /// </returns>
        public virtual int getID()
        {
            return m_cacheable == null ? -1 : m_cacheable.getID();
        }


        /// <returns> the shared cache object that this CacheRef refers to
        /// </returns>
        [JavaFlags(0x00000000)]
        internal virtual Cacheable getCachedObject()
        {
            return m_cacheable;
        }


        /// <summary>  change the cached object that this CacheRef refers to
        /// 
        /// </summary>
        /// <param name="obj">Cacheable object to change
        /// </param>
        [JavaFlags(0x00000000)]
        internal virtual void setCachedObject(Cacheable obj)
        {
            m_cacheable = obj;
        }


        [JavaFlags(0x8001)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    } // End of class CacheRef


    /// <summary>  This class is used to store creation-time descriptors for an
    /// object (package, project, view)
    /// </summary>
    [JavaFlags(0x0020)]
    public partial class DescriptorData : Cacheable
    {
        public DescriptorData(int objectID, object[] descriptors) : base()
        {
            DescriptorData self = this;
            self.initFields();
            m_objectID = objectID;
            m_descriptors = descriptors;
        }

        /// This is here to avoid field initializers.
        [JavaFlags(0x8002)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private void initFields()
        {
            m_objectID = -1;
            m_descriptors = null;
        }


        /// <summary>  Clone the data so that thread-safety is preserved.
        /// 
        /// </summary>
        /// <returns> a clone of this object
        /// </returns>
        [JavaFlags(0x0000)]
        internal override object copy()
        {
            // The base copy is a memberwise clone that shares the array reference. The array is
            // replaced below.
            DescriptorData clone = (DescriptorData)base.copy();
            clone.m_objectID = m_objectID;
            // The descriptor array must be non-null. Otherwise the length read throws, since
            // initFields sets it to null and the constructor stores whatever was passed.
            int nSize = m_descriptors.Length;
            clone.m_descriptors = new object[nSize];
            for (int idx = 0; idx < nSize; idx++)
            {
                // Each descriptor is rebuilt through a new Variant, so the clone gets its own
                // array instead of sharing the original one.
                Variant variant = Variant.createVariant(m_descriptors[idx]);
                clone.m_descriptors[idx] = (new Variant(variant)).getData();
            }
            return clone;
        }


        /// <returns> the shared object's unique ID
        /// </returns>
        internal override int getID()
        {
            return m_objectID;
        }


        /// <returns> true if this object is equal to the passed in object
        /// </returns>
        [JavaFlags(0x0000)]
        public override bool isEqualTo(Cacheable @object)
        {
            if (@object != null && @object is DescriptorData)
            {
                DescriptorData other = (DescriptorData)@object;
                if (m_objectID != other.m_objectID)
                {
                    return false;
                }
                // The loop runs over this object's descriptor count. If the other object has fewer
                // descriptors it throws; if it has more, the extra ones are never compared.
                for (int i = 0; i < m_descriptors.Length; i++)
                {
                    Variant v1 = Variant.createVariant(m_descriptors[i]);
                    Variant v2 = Variant.createVariant(other.m_descriptors[i]);
                    if (!v1.Equals((object)v2))
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }


        /// <param name="nIndex">- index of desired creation-time descriptor
        /// 
        /// </param>
        /// <returns> object with the specified creation-time descriptor
        /// </returns>
        [JavaFlags(0x0000)]
        internal virtual object getDescriptor(int nIndex)
        {
            // Only the upper bound is checked here. A negative index falls through to the array
            // access, which throws its own exception.
            if (nIndex >= m_descriptors.Length)
            {
                throw new ArrayIndexOutOfBoundsException();
            }
            return m_descriptors[nIndex];
        }


        /// <summary>  set the specified creation-time descriptor
        /// 
        /// </summary>
        /// <param name="nIndex">index of desired creation-time descriptor to set
        /// </param>
        /// <param name="descriptor">new descriptor value
        /// </param>
        [JavaFlags(0x0000)]
        internal virtual void setDescriptor(int nIndex, object descriptor)
        {
            // As in getDescriptor, only the upper bound is checked explicitly.
            if (nIndex >= m_descriptors.Length)
            {
                throw new ArrayIndexOutOfBoundsException();
            }
            m_descriptors[nIndex] = descriptor;
        }


        /// <returns> an array of the objects descriptors
        /// </returns>
        [JavaFlags(0x0000)]
        internal virtual object[] getDescriptors()
        {
            // The live array is returned, so writes to it change this cached object.
            return m_descriptors;
        }
    } // End of class DescriptorData



    /// <summary>  This type of event is sent when one or more items are added, removed, or
    /// changed in a particular filter.
    /// </summary>
    public class FilterEvent : EventObject
    {

        /// <summary>  Construct the event. 
        /// </summary>
        [JavaFlags(0x0000)]
        internal FilterEvent(Filter filter) : base(filter)
        {
        }


        /// <returns> the Filter object that changed.
        /// </returns>
        public virtual Filter getFilter()
        {
            return (Filter)getSource();
        }


        /// <summary>  Overrides EventObject's toString.
        /// </summary>
        public override System.String ToString()
        {
            Filter filter = this.getFilter();
            var fType = filter.getType();
            return "FilterEvent(" + fType.getDisplayName() + ", \"" + filter.getName() + "\")";
        }
    } // End of class FilterEvent


    /// <summary>  This type of event is sent after one or more folders have been
    /// added, removed or changed.
    /// </summary>
    public partial class FolderEvent : EventObject
    {

        /// This is here to avoid field initializers.
        [JavaFlags(0x8002)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private void initFields()
        {
            m_oldFolder = null;
            m_newFolder = null;
        }

        [JavaFlags(0x0000)]
        internal FolderEvent(Folder oldFolder, Folder newFolder)
            : base(newFolder == null ? oldFolder : newFolder)
        {
            FolderEvent self = this;
            self.initFields();
            m_oldFolder = oldFolder;
            m_newFolder = newFolder;
        }


        /// <returns> <see cref="Folder"/> object that was affected, or null if cached view
        /// structure was reloaded.
        /// </returns>
        public virtual Folder getNewFolder()
        {
            return m_newFolder;
        }


        /// <returns> Old <see cref="Folder"/> object, if event type was TYPE_CHANGE, or
        /// null if the event was TYPE_ADD.
        /// </returns>
        public virtual Folder getOldFolder()
        {
            return m_oldFolder;
        }


        /// <summary>  Overrides EventObject's toString.
        /// </summary>
        public override System.String ToString()
        {
            Folder folder = this.getNewFolder();
            // This fallback matches the source choice in the constructor.
            if (folder == null)
            {
                folder = this.getOldFolder();
            }
            return "FolderEvent(\"" + folder.getName() + "\")";
        }
    } // End of class FolderEvent



    /// <summary>  This type of event is sent when a folder's contents are
    /// reloaded and it is discovered that the hierarchy under that
    /// folder has changed.  The user should reload the hierarchy under
    /// any Folder where this event has occurred.
    /// </summary>
    public class FolderTreeEvent : EventObject
    {

        /// <summary>  Construct the event. 
        /// </summary>
        [JavaFlags(0x0000)]
        internal FolderTreeEvent(Folder folder) : base(folder)
        {
        }


        /// <returns> the <see cref="Folder"/> object that was affected
        /// </returns>
        public virtual Folder getFolder()
        {
            return (Folder)getSource();
        }


        /// <summary>  Overrides EventObject's toString.
        /// </summary>
        public override System.String ToString()
        {
            Folder folder = this.getFolder();
            return "FolderTreeEvent(\"" + folder.getName() + "\")";
        }
    } // End of class FolderTreeEvent





    /// <summary>  This class provides access to StarTeam user groups.
    /// 
    /// </summary>
    /// <seealso cref="User"/>
    /// <seealso cref="Administration"/>
    /// <seealso cref="Server.getGroups"/>
    public partial class Group : CacheRef
    {

        /// This is here to avoid field initializers.
        [JavaFlags(0x8002)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private void initFields()
        {
            m_bUserIDsMadePublic = false;
        }

        [JavaFlags(0x0000)]
		internal Group(Server s, Group_Data groupData)
            : base(groupData)
        {
            Group self = this;
            self.initFields();
            m_server = s;
            // The member-fetch strategy is decided once per Group instance, from the features the
            // server reports when the Group is created.
            m_bUserIDsMadePublic = m_server.getSupportedFeatures().hasGroupMembers();
        }


        /// <returns> the Group_Data object that corresponds to this CacheRef
        /// </returns>
        private Group_Data getData()
        {
            return (Group_Data)getCachedObject();
        }


        /// <summary>  Creates a copy of this group. Both objects will be sharing the same
        /// private LocalCache groupData which keeps up to date.
        /// 
        /// </summary>
        /// <returns> a copy of this group.
        /// </returns>
        public virtual Group copy()
        {
            Group self = this;
            // The copy wraps a fresh copy of the Group_Data, not the same instance, so changes
            // made through one Group's data do not reach the other.
            return new Group(m_server, (Group_Data)self.getData().copy());
        }


        /// <summary>  Provides equal-value checking of Group objects.
        /// 
        /// </summary>
        /// <returns> true if the passed-in object contains equal value to that of this
        /// Object.
        /// </returns>
        public virtual bool isEqualTo(Group group)
        {
            Group self = this;
            if (group == null)
            {
                return false;
            }
            // Cached data must match before members are fetched, because each fetch can go to the
            // server.
            if (self.getData().isEqualTo((Cacheable)group.getData()))
            {
                //
                // Compare the member user IDs as necessary
                //
                int[] user_ids1 = fetchMemberUserIDs(false);
                int[] user_ids2 = group.fetchMemberUserIDs(false);
                // Equal lengths are a precondition for the index-by-index loops below. Duplicates
                // count, so {3,3,5} and {3,5,5} have the same length but differ after sorting.
                int[] temp = user_ids1;
                int len = temp.Length;
                if (len != user_ids2.Length)
                {
                    return false;
                }
                bool notEqual = false;
                int limit = len;
                for (int i = 0; i < limit; ++i)
                {
                    if (user_ids1[i] != user_ids2[i])
                    {
                        notEqual = true;
                        break;
                    }
                }
                if (notEqual)
                {
                    // The first pass compares the two lists position by position and only sorts
                    // when that finds a difference, so lists that already match in order skip the
                    // sort. Sorting reorders the arrays returned by fetchMemberUserIDs in place.
                    QuickSort.sortInts(user_ids1);
                    QuickSort.sortInts(user_ids2);
                    for (int i = 0; i < limit; ++i)
                    {
                        if (user_ids1[i] != user_ids2[i])
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            return false;
        }


        /// <returns> the Server this Group is associated with
        /// </returns>
        public virtual Server getServer()
        {
            return m_server;
        }


        /// <returns> a server-wide unique INTEGER id number that identifies this group
        /// </returns>
        public override int getID()
        {
            Group self = this;
            return self.getData().getID();
        }


        /// <summary>  Gets the Administration object.. which has method to find the GroupAccount
        /// object corresponding to the item ID
        /// 
        /// </summary>
        /// <returns> GroupAccount object.
        /// </returns>
        private GroupAccount getGroupAccount()
        {
            return m_server.getAdministration().findGroupAccount(getID());
        }


        /// <summary>  Fetches the (requested) user IDs of all group members that belong to this Group.
        /// </summary>
        /// <param name="bDescendants">if true, all user IDs from groups NESTED IN THIS INSTANCE
        /// are appended to the (returned) array
        /// </param>
        /// <returns> array containing the group members user IDs
        /// </returns>
        public virtual int[] fetchMemberUserIDs(bool bDescendants)
        {
            Group self = this;
            GroupAccount account;
            
            // A deleted group, or one with no live account, yields an empty array rather than
            // null. Callers such as isEqualTo take Length without a null check.
            if (isDeleted())
            {
                return new int[0];
            }
            
            account = self.getGroupAccount();
            
            if (account == null || account.isDeleted())
            {
                return new int[0];
            }
            
            try
            {
                // This flag is fixed at construction from the server's feature set. It picks
                // between fetching members directly and building the list from the accounts.
                if (m_bUserIDsMadePublic)
                {
                    return account.fetchMemberUserIDs(bDescendants);
                }
                else
                {
                    return account.getUserIDsFromAccounts(bDescendants);
                }
            }
            catch (ServerException e)
            {
                // Any other ServerException is rethrown unchanged.
                if (self.isUserGroupNotFoundException(e))
                {
                    m_server.getAdministration().refreshAccounts();
                    // After a user-group-not-found error the account list is refreshed and the
                    // fetch is retried. If the same error keeps coming back, this recursion does
                    // not stop.
                    return fetchMemberUserIDs(bDescendants);
                }
                throw e;
            }
        }

        private bool isUserGroupNotFoundException(ServerException se)
        {
            System.String cname = se.getClassName();
            int ec = se.getErrorCode();
            // An error counts as "group not found" only when the class name is
            // CStSecurityException and the code is 7. Both must match.
            return cname.Equals("CStSecurityException") && ec == 7;
        }



        /// <returns> true if the spedified user id is a member of this group.
        /// </returns>
        public virtual bool isMember(int userID)
        {
            Group self = this;
            // Unlike fetchMemberUserIDs, there is no null or deleted check on the account here,
            // and no retry on a server error.
            return self.getGroupAccount().isMember(userID);
        }


        /// <returns> this group's name, as stored on the server
        /// </returns>
        public virtual System.String getName()
        {
            Group self = this;
            return self.getData().getName();
        }


        /// <returns> if the group is registered as deleted in the data cache..
        /// </returns>
        public virtual bool isDeleted()
        {
            Group self = this;
            return self.getData().isDeleted();
        }


        /// <returns> <see cref="#getName">Name</see> of Group
        /// </returns>
        public override System.String ToString()
        {
            return getName();
        }


        [JavaFlags(0x0000)]
        internal virtual System.String toDebugString()
        {
            // The ID is written in hex, so id 255 prints as "(id: 0xff)".
            return "Group: " + this.getName() + " (id: 0x" + System.Convert.ToString(getID(), 16) + (isDeleted() ? " deleted)" : ")");
        }
    } // End of class Group
}
