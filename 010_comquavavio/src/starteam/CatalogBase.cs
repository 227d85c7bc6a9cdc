/*
 * Gives cached descriptor values for objects of one server type, looked up by object ID and
 * property ID. The constructor stores the server and type, finds the type's primary descriptor
 * property, and builds a DescriptorCacheRefCollection over the descriptor cache that the server's
 * cache manager keeps for that type's class ID. Populating, refreshing and discarding are passed
 * straight to that collection. get retries a missing object once after refreshing only its ID. It
 * then turns the property ID into a position in the collection's property ID array and reads the
 * descriptor at that position.
 */
namespace com.quavavio.starteam
{
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using System;
    using System.ComponentModel;
    
    [JavaFlags(32)]
    public partial class CatalogBase
    {
        /// <summary>
        /// Holds -1 when the type has no primary descriptor property;
        /// getPrimaryDescriptorPropertyID checks for that value.
        /// </summary>
        private int m_primaryDescriptorID;

        private Server m_server;

        private DescriptorCacheRefCollection m_descriptorRefs;

        [JavaFlags(4)]
        protected internal CatalogBase(Server server, Type type)
        {
            // initFields must run first: it sets the -1 sentinel, and cachePrimaryDescriptorID
            // only overwrites it when a primary descriptor property exists.
            this.initFields();
            this.m_server = server;
            this.m_type = type;
            // Reads m_type's properties, so it has to come after m_type is assigned.
            this.cachePrimaryDescriptorID();
            DescriptorCache descriptorCache = this.m_server.getServerCacheManager().getTypeCacheManager(this.m_type.getClassID()).getDescriptorCache();
            this.m_descriptorRefs = new DescriptorCacheRefCollection(descriptorCache, this.m_server);
        }

        [JavaFlags(4)]
        protected internal virtual void populate()
        {
            this.m_descriptorRefs.populate();
        }

        [JavaFlags(4)]
        protected internal virtual void refreshIDs(int[] objectIDs)
        {
            this.m_descriptorRefs.refreshIDs(objectIDs);
        }

        [JavaFlags(4)]
        protected internal virtual void discard()
        {
            this.m_descriptorRefs.discard();
        }

        [JavaFlags(4)]
        protected internal virtual void refresh()
        {
            this.m_descriptorRefs.refreshAll();
        }

        [JavaFlags(4)]
        protected internal virtual int[] getPropertyIDs()
        {
            return this.m_descriptorRefs.getPropertyIDs();
        }

        [JavaFlags(4)]
        protected internal virtual object get(int objectID, int propertyID)
        {
            // getByID yields null for an object that is not in the cache.
            ObjectDescriptors descriptors = (ObjectDescriptors)this.m_descriptorRefs.getByID(objectID);
            if (descriptors == null)
            {
                // A cache miss refreshes just this one ID and looks it up again; if it is still
                // absent, the next check throws IllegalArgumentException naming the ID.
                this.refreshIDs(new int[] { objectID });
                descriptors = (ObjectDescriptors)this.m_descriptorRefs.getByID(objectID);
            }
            if (descriptors == null)
            {
                object[] args = new object[] { new java.lang.Integer(objectID) };
                throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.OBJECT_WITH_ID_NOT_FOUND_FMT, args));
            }
            // The descriptor is picked by the property's position in the collection's property ID
            // array: with property IDs {5, 9, 12}, propertyID 9 gives index 1.
            int index = this.getPropertyIndex(propertyID);
            return descriptors.getDescriptor(index);
        }

        [JavaFlags(4)]
        protected internal virtual object getPrimaryDescriptor(int objectID)
        {
            // Throws RuntimeException naming the type when the type has no primary descriptor
            // property.
            int propertyID = this.getPrimaryDescriptorPropertyID();
            return this.get(objectID, propertyID);
        }

        [JavaFlags(4)]
        protected internal virtual bool hasID(int id)
        {
            int found;
            // Unlike get, this checks only what is already cached and never triggers a refresh.
            if (this.m_descriptorRefs.getByID(id) != null)
            {
                found = 1;
            }
            else
            {
                found = 0;
            }
            return found != 0;
        }

        [JavaFlags(4)]
        protected internal virtual int[] getAllIDs()
        {
            // The IDs are the Integer keys of the cached-ID table, in Hashtable enumeration order
            // rather than sorted; an empty cache gives an empty array.
            java.util.Hashtable contents = this.getContents();
            int[] ids = new int[contents.size()];
            java.util.Enumeration keys = contents.keys();
            int index = 0;
            while (keys.hasMoreElements())
            {
                java.lang.Integer key = (java.lang.Integer)keys.nextElement();
                ids[index] = key.intValue();
                index = index + 1;
            }
            return ids;
        }

        [JavaFlags(4)]
        protected internal virtual java.util.Hashtable getContents()
        {
            return this.m_descriptorRefs.getCachedIDs();
        }

        [JavaFlags(4)]
        protected internal virtual bool isRefreshRequired()
        {
            return this.m_descriptorRefs.isRefreshAllRequired();
        }

        [JavaFlags(4)]
        protected internal virtual bool isRefreshIDsRequired(int[] objIDs)
        {
            return this.m_descriptorRefs.isRefreshIDsRequired(objIDs);
        }

        private int getPrimaryDescriptorPropertyID()
        {
            // -1 is the sentinel left by initFields when no property was flagged as primary
            // descriptor.
            if (this.m_primaryDescriptorID == -1)
            {
                object[] args = new object[] { this.m_type.getName() };
                throw new java.lang.RuntimeException(Res.formatKey(ResIDs.TYPE_HAS_NO_PRIMARY_DESCRIPTOR_FMT, args));
            }
            return this.m_primaryDescriptorID;
        }

        private int getPropertyIndex(int pid)
        {
            int[] propertyIDs = this.m_descriptorRefs.getPropertyIDs();
            int i = 0;
            // Linear scan in which the first matching position wins; an unknown pid falls through
            // to Assert.internalError.
            while (i < propertyIDs.Length)
            {
                if (propertyIDs[i] == pid)
                {
                    return i;
                }
                else
                {
                    i = i + 1;
                }
            }
            java.lang.StringBuffer message = new java.lang.StringBuffer("Catalog.getPropertyIndex(), pid=");
            message.append(pid);
            message.append(".");
            com.quavavio.util.Assert.internalError(message.ToString());
            return -1;
        }

        private void cachePrimaryDescriptorID()
        {
            // The loop keeps the ID of the first property flagged as primary descriptor and stops
            // there.
            PropertyEnumeration properties = new PropertyEnumeration(this.m_type.propertiesForNames(null));
            while (properties.hasMoreElements())
            {
                Property property = (Property)properties.nextElement();
                if (property.isPrimaryDescriptor())
                {
                    this.m_primaryDescriptorID = property.getID();
                    break;
                }
            }
        }

        [JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
        private void initFields()
        {
            this.m_primaryDescriptorID = -1;
            this.m_server = null;
            this.m_type = null;
            this.m_descriptorRefs = null;
        }

        [JavaFlags(32772), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(32769)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
