/*
 * Represents a repository item on the client. It keeps the item's identity (item ID, server, view
 * and parent folder) in fields. Property values sit in two layers: a replica held in the cached
 * object and a pending-edit layer in m_newData, with a bitset marking which cacheable properties
 * differ from the replica. Reads check the pending layer first, then the replica, and fetch from
 * the server when an existing item lacks a value. Writes coerce the value into the pending layer,
 * and update() sends dirty items to the server. Most remote operations build a command object and
 * execute it with the server's connection, session ID, a view-session ID and a class or component
 * ID. Embodied items go through the parent folder's item cache, while disembodied items talk to
 * the server directly or are refused with DisembodiedItemException.
 */
namespace com.quavavio.starteam
{
   using com.quavavio.util;
   using com.quavavio.starteam.vts.pickle;
   using com.quavavio.starteam.vts.comm;
   using com.ms.vjsharp.cor;
   using java.io;
   using System.ComponentModel;
   
   using java.util;
   
   [JavaInterfaces("1;com/quavavio/starteam/ISecurableObject;")]
   public partial class Item : SimpleTypedResource, ISecurableObject
   {
      /// <summary>
      /// Reads the snapshot time from the Item_Data returned by this class's getCachedObject, which
      /// creates that object on first use, so the cast has an instance to work on.
      /// </summary>
      [JavaFlags(0)]
      internal virtual OLEDate getSnapshotTime()
      {
         Item_Data data = (Item_Data) this.getCachedObject();
         return data.getSnapshotTime();
      }
      
      /// <summary>
      /// The value lives only on the current Item_Data, so it is lost when discard() or update()
      /// replaces the cached object with null.
      /// </summary>
      [JavaFlags(0)]
      internal virtual void setSnapshotTime(OLEDate d)
      {
         Item_Data data = (Item_Data) this.getCachedObject();
         data.setSnapshotTime(d);
      }
      
      /// <summary>
      /// Resolves the type by name on the parent's server, asks that server for a new item in the
      /// parent's view, and attaches the parent locally without any save. A null parent is reported
      /// through Assert.nullArgument before any server call.
      /// </summary>
      public static Item createItem(string typeName, Folder parent)
      {
         if (parent == (Folder)null)
         {
            Assert.nullArgument("Folder");
         }
         Server server = parent.getServer();
         com.quavavio.starteam.Type typeForName = parent.getServer().typeForName(typeName);
         Item item = server.newItem(typeForName, parent.getView());
         item.setParentFolder(parent);
         return item;
      }
      
      /// <summary>
      /// Tries to load every property first so the copy carries a full replica. A ServerException
      /// is swallowed, and the copy then holds only what was already cached. The copy is created in
      /// m_parentFolder directly, without the lazy lookup that getParentFolder performs.
      /// </summary>
      public virtual Item copy()
      {
         try
         {
            this.populate();
         }
         catch (com.quavavio.starteam.ServerException)
         {
         }
         Item item = Item.createItem(this.getType().getName(), this.m_parentFolder);
         this.copyInto(item);
         return item;
      }
      
      /// <summary>
      /// Runs after the base copy and transfers identity and state flags. The dirty bitset is
      /// cloned, so a later setDirty on one item does not change the other.
      /// </summary>
      [JavaFlags(4)]
      protected internal virtual void copyInto(Item item)
      {
         base.copyInto(item);
         item.m_VMID = this.m_VMID;
         item.m_bIsNew = this.m_bIsNew;
         item.m_disembodied = this.m_disembodied;
         item.m_dirtyProperties = (java.util.BitSet) this.m_dirtyProperties.clone();
      }
      
      public virtual bool isEqualTo(Item item)
      {
         // Cheap identity checks come first: item ID, view ID, the new and disembodied flags, and
         // whether both or neither have a parent folder. For example, two items with ID 42 where
         // only one is disembodied return false without any server call.
         if (item == (Item)null || item.m_VMID != this.m_VMID || item.m_view.getID() != this.m_view.getID() || item.m_bIsNew != this.m_bIsNew || item.m_disembodied != this.m_disembodied || (item.m_parentFolder == (Folder)null) != (this.m_parentFolder == (Folder)null))
         {
            return false;
         }
         // Parent folders are compared by their item IDs, not by reference, because a folder is
         // itself an Item here.
         if (this.m_parentFolder != (Folder)null && ((Item) item.m_parentFolder).getItemID() != ((Item) this.m_parentFolder).getItemID())
         {
            return false;
         }
         // Both items are populated only after identity matches, so the base comparison sees
         // complete property values; each call may cost a server round trip.
         this.populate();
         item.populate();
         return base.isEqualTo(item);
      }
      
      /// <summary>
      /// Values delivered by the cache go straight into the replica, never into the pending layer,
      /// so they are not marked dirty; they also clear the new flag.
      /// </summary>
      [JavaFlags(4)]
      protected internal override void initializeCachedProperty(com.quavavio.starteam.Property property, object value)
      {
         this.initializeReplicaValue(property, value);
      }
      
      /// <summary>
      /// The base class uses the item ID as the reference ID, so it is -1 for an item the server
      /// has not yet assigned.
      /// </summary>
      [JavaFlags(4)]
      protected internal override int getRefID()
      {
         return this.getItemID();
      }
      
      /// <summary>
      /// Creates Item_Data lazily from the current item ID and the type's data and stores it as the
      /// cached object. Callers such as setItemID and getSnapshotTime therefore cast the result
      /// without a null check.
      /// </summary>
      [JavaFlags(0)]
      internal override Cacheable getCachedObject()
      {
         Cacheable cacheable = base.getCachedObject();
         if (cacheable == null)
         {
            cacheable = new Item_Data(this.getItemID(), this.getType().getData());
            this.setCachedObject(cacheable);
         }
         return cacheable;
      }
      
      [JavaFlags(0)]
      internal virtual void setParentFolder(Folder parent)
      {
         this.m_parentFolder = parent;
      }
      
      /// <summary>
      /// Disembodied items throw before any lookup. Otherwise a missing parent is asked of the
      /// server once and kept in m_parentFolder for later calls.
      /// </summary>
      public virtual Folder getParentFolder()
      {
         this.verifyNotDisembodied();
         if (this.m_parentFolder == (Folder)null)
         {
            this.m_parentFolder = this.getServer().getParentFolder(this);
         }
         return this.m_parentFolder;
      }
      
      /// <summary>
      /// Returns the field as it stands, possibly null, with no disembodied check and no server
      /// call.
      /// </summary>
      [JavaFlags(0)]
      internal virtual Folder getParentFolderWithoutRetrieval()
      {
         return this.m_parentFolder;
      }
      
      /// <summary>
      /// Sends a one-item move command built with the destination folder's server, session and view
      /// session and this item's class ID. Local state changes only after the command returns. The
      /// old parent is fetched and the item removed from it before setParentFolder runs; in the
      /// reverse order, the item would be removed from the destination instead. Server and view
      /// then follow the destination, and the destination's collection gains the item.
      /// </summary>
      public virtual void move(Folder toFolder)
      {
         this.verifyNotDisembodied();
         java.util.Vector items = new java.util.Vector();
         items.addElement((object) this);
         CmdMoveItems cmdMoveItems = new CmdMoveItems(items, toFolder);
         ((com.quavavio.starteam.vts.comm.CommandMacro) cmdMoveItems).execute(((Item) toFolder).getServer().useConnection(), ((Item) toFolder).getServer().getSession().getID(), ((Item) toFolder).getServer().getViewSession(((Item) toFolder).getView()).getID(), this.getServer().getClassID(this.getType().getName()));
         this.getParentFolder().removeItem(this);
         this.setParentFolder(toFolder);
         this.relocate(((Item) toFolder).getServer(), ((Item) toFolder).getView());
         toFolder.addItem(this);
      }
      
      /// <summary>
      /// Deletes on the server first. A disembodied item belongs to no folder collection, so the
      /// local removal is skipped for it.
      /// </summary>
      public virtual void remove()
      {
         java.util.Vector items = new java.util.Vector();
         items.addElement((object) this);
         this.getServer().deleteItems(items);
         if (!this.isDisembodied())
         {
            this.getParentFolder().removeItem(this);
         }
      }
      
      /// <summary>
      /// Asks for references to this exact revision (item ID, object ID and revision number),
      /// routed to the project component. The command's vector is copied into a typed array, so no
      /// references give an empty array.
      /// </summary>
      public virtual ItemReference[] getReferences()
      {
         this.verifyNotDisembodied();
         Server server = this.getServer();
         CmdGetItemReferences cmdGetItemReferences = new CmdGetItemReferences(server.typeForName(this.getTypeNames().ITEM_REFERENCE), this.getItemID(), this.getObjectID(), this.getRevisionNumber());
         ((com.quavavio.starteam.vts.comm.CommandMacro) cmdGetItemReferences).execute(server.useConnection(), server.getSession().getID(), server.getViewSession(this.getView()).getID(), server.getComponentID(ServerComponentInfo.PROJECT));
         java.util.Vector references = cmdGetItemReferences.getReferences();
         return (ItemReference[]) references.toArray(new ItemReference[references.size()]);
      }
      
      /// <summary>
      /// Uses the same routing as getReferences, but the server returns the single reference that
      /// matches the given view configuration.
      /// </summary>
      public virtual ItemReference getReference(ViewConfiguration config)
      {
         this.verifyNotDisembodied();
         Server server = this.getServer();
         CmdGetItemReference cmdGetItemReference = new CmdGetItemReference(server.typeForName(this.getTypeNames().ITEM_REFERENCE), this.getItemID(), config);
         ((com.quavavio.starteam.vts.comm.CommandMacro) cmdGetItemReference).execute(server.useConnection(), server.getSession().getID(), server.getViewSession(this.getView()).getID(), server.getComponentID(ServerComponentInfo.PROJECT));
         return cmdGetItemReference.getItemReference();
      }
      
      public virtual ItemRevision[] getItemRevisions()
      {
         this.verifyNotDisembodied();
         return CmdGetItemRevisions.getItemRevisions(this);
      }
      
      /// <summary>
      /// Creates an unsaved item. initFields sets the new flag, and initialize then sets ID -1,
      /// server, view and an empty dirty set.
      /// </summary>
      [JavaFlags(0)]
      internal Item(string typeName, Server server, View view) : base(server.typeForName(typeName))
      {
         this.initFields();
         this.initialize(typeName, view, server);
      }
      
      /// <summary>
      /// Creates an item for an existing server ID. setItemID overrides the -1 that initialize
      /// writes.
      /// </summary>
      [JavaFlags(0)]
      internal Item(string typeName, Server server, View view, int id) : base(server.typeForName(typeName))
      {
         this.initFields();
         this.initialize(typeName, view, server);
         this.setItemID(id);
         // Needed even when id is -1, because setItemID clears the new flag only for other IDs.
         this.setNew(false);
      }
      
      /// <summary>
      /// Same as the name-based constructor, but it takes an already resolved type.
      /// </summary>
      [JavaFlags(0)]
      internal Item(Type type, Server server, View view) : base(type)
      {
         this.initFields();
         this.initialize(type, view, server);
      }

      /// <summary>
      /// Same as the name-based ID constructor, but it takes an already resolved type.
      /// </summary>
      [JavaFlags(0)]
      internal Item(Type type, Server server, View view, int id) : base(type)
      {
         this.initFields();
         this.initialize(type, view, server);
         this.setItemID(id);
         this.setNew(false);
      }

      private void initialize(string typeName, View view, Server server)
      {
          Type type = server.typeForName(typeName);
          this.initialize(type, view, server);
      }
      
      /// <summary>
      /// Throws TypeNotFoundException before changing any state if the server does not support the
      /// type.
      /// </summary>
      private void initialize(com.quavavio.starteam.Type type, View view, Server server)
      {
         if (!server.isTypeSupported(type.getName()))
         {
            throw new TypeNotFoundException(type.getName(), (Server) server);
         }
         // setItemID(-1) leaves the new flag alone, and through getCachedObject it also creates
         // the Item_Data cache object.
         this.setItemID(-1);
         this.setServer(server);
         this.setView(view);
         // markClean sizes the dirty bitset from the type's cacheable property count, so the type
         // must already be set by the base constructor.
         this.markClean();
      }
      
      /// <summary>
      /// Changes only server and view; the caller sets the parent folder separately, as move does.
      /// </summary>
      [JavaFlags(0)]
      internal virtual void relocate(Server server, View view)
      {
         this.setServer(server);
         this.setView(view);
      }
      
      public virtual int getItemID()
      {
         return this.m_VMID;
      }
      
      /// <summary>
      /// Any ID other than -1 marks the item as existing. The ID is written to both the field and
      /// the cached Item_Data so the two stay in step.
      /// </summary>
      [JavaFlags(0)]
      internal virtual void setItemID(int vmid)
      {
         if (vmid != -1)
         {
            this.setNew(false);
         }
         this.m_VMID = vmid;
         Item_Data data = (Item_Data) this.getCachedObject();
         data.setItemID(vmid);
      }
      
      /// <summary>
      /// Read through the cache layers, so for an existing item that lacks the value this can
      /// trigger a server fetch.
      /// </summary>
      public virtual int getObjectID()
      {
         return ((java.lang.Integer) this.getCachedValue(this.getPropertyNames().OBJECT_ID)).intValue();
      }
      
      /// <summary>
      /// Decided by whether the type defines the root-object-ID property, not by any stored value.
      /// </summary>
      public virtual bool isBranchable()
      {
         return this.getType().hasPropertyForName(this.getPropertyNames().ROOT_OBJECT_ID);
      }
      
      /// <summary>
      /// Types without that property have no separate root, so the item's own object ID is
      /// returned.
      /// </summary>
      public virtual int getRootObjectID()
      {
         if (this.isBranchable())
         {
            return ((java.lang.Integer) this.getCachedValue(this.getPropertyNames().ROOT_OBJECT_ID)).intValue();
         }
         return this.getObjectID();
      }
      
      public virtual int getRevisionNumber()
      {
         return ((java.lang.Integer) this.getCachedValue(this.getPropertyNames().REVISION_NUMBER)).intValue();
      }
      
      /// <summary>
      /// Gives the path revision for branchable types and 0 otherwise; getViewVersion adds it to
      /// the revision number.
      /// </summary>
      public virtual int getParentRevision()
      {
         if (this.isBranchable())
         {
            return ((java.lang.Integer) this.getCachedValue(this.getPropertyNames().PATH_REVISION)).intValue();
         }
         return 0;
      }
      
      public virtual int getLocker()
      {
         return ((java.lang.Integer) this.getCachedValue(this.getPropertyNames().EXCLUSIVE_LOCKER)).intValue();
      }
      
      public virtual string getComment()
      {
         return (string) this.getCachedValue(this.getPropertyNames().COMMENT);
      }
      
      public virtual void setComment(string comment)
      {
         this.setCachedValue(this.getPropertyNames().COMMENT, (object) comment);
      }
      
      public virtual OLEDate getModifiedTime()
      {
         return (OLEDate) this.getCachedValue(this.getPropertyNames().MODIFIED_TIME);
      }
      
      public virtual int getModifiedBy()
      {
         return ((java.lang.Integer) this.getCachedValue(this.getPropertyNames().MODIFIED_USER_ID)).intValue();
      }
      
      public virtual OLEDate getCreatedTime()
      {
         return (OLEDate) this.getCachedValue(this.getPropertyNames().CREATED_TIME);
      }
      
      public virtual int getCreatedBy()
      {
         return ((java.lang.Integer) this.getCachedValue(this.getPropertyNames().CREATED_USER_ID)).intValue();
      }
      
      public virtual string getDotNotation()
      {
         return (string) this.getCachedValue(this.getPropertyNames().DOTNOTATION);
      }
      
      /// <summary>
      /// Computed as path revision + revision number + 1. For example, path revision 2 and revision
      /// number 3 give 6, and a non-branchable item at revision 0 gives 1.
      /// </summary>
      public virtual int getViewVersion()
      {
         int parentRevision = this.getParentRevision();
         int revisionNumber = this.getRevisionNumber();
         return parentRevision + revisionNumber + 1;
      }
      
      public static int getViewVersionFromDotNotation(string dotNotation)
      {
         java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(dotNotation, ".");
         int viewVersion = 0;
         while (tokenizer.hasMoreTokens())
         {
            tokenizer.nextToken();
            string token = tokenizer.nextToken();
            int revision = java.lang.Integer.parseInt(token);
            viewVersion += 1 + revision;
         }
         return viewVersion;
      }
      
      public static int getBranchRevisionFromDotNotation(string dotNotation)
      {
         int lastDot = dotNotation.LastIndexOf('.');
         int length = dotNotation.Length;
         if (lastDot == -1 || lastDot == length - 1)
         {
            throw new java.lang.IllegalArgumentException(ResIDs.INVALID_DOT_NOTATION);
         }
         return java.lang.Integer.parseInt(dotNotation.Substring(lastDot + 1));
      }
      
      public virtual Server getServer()
      {
         return this.m_server;
      }
      
      [JavaFlags(4)]
      protected internal virtual void setServer(Server server)
      {
         this.m_server = server;
      }
      
      public virtual View getView()
      {
         return this.m_view;
      }
      
      [JavaFlags(0)]
      internal virtual void setView(View view)
      {
         this.m_view = view;
      }
      
      public virtual void @lock()
      {
         this.putLock(1, false);
      }
      
      public virtual void unlock()
      {
         this.putLock(0, false);
      }
      
      /// <summary>
      /// Executes the lock command with this type's class ID, then writes the server's reported
      /// exclusive locker and non-exclusive lockers straight into the replica. Writing there means
      /// these values never become dirty edits, and it also clears the new flag.
      /// </summary>
      public virtual void putLock(int lockType, bool breakLock)
      {
         CmdLockItem cmdLockItem = new CmdLockItem(this.getItemID(), lockType, breakLock);
         ((com.quavavio.starteam.vts.comm.CommandMacro) cmdLockItem).execute(this.getServer().useConnection(), this.getServer().getSession().getID(), this.getServer().getViewSession(this.getView()).getID(), this.getType().getClassID());
         int exclusiveID = cmdLockItem.getExclusiveID();
         this.initializeReplicaValue(this.getPropertyNames().EXCLUSIVE_LOCKER, new java.lang.Integer(exclusiveID));
         this.initializeReplicaValue(this.getPropertyNames().NON_EXCLUSIVE_LOCKERS, this.getNonExclusiveLockers(cmdLockItem.getNonExclusiveIDs()));
      }
      
      /// <summary>
      /// Builds a comma-separated list of user descriptors from the user type's catalog. For
      /// example, IDs {5, 9} with descriptors "A" and "B" give "A, B", and an empty array gives "".
      /// </summary>
      private string getNonExclusiveLockers(int[] ids)
      {
         Catalog catalog = this.getServer().typeForName(this.getServer().getTypeNames().USER).getCatalog();
         string lockers = "";
         for (int i = 0; i < ids.Length; i++)
         {
            int userID = ids[i];
            object primaryDescriptor = catalog.getPrimaryDescriptor(userID);
            // A user unknown to the catalog causes one refresh before the second lookup. If the
            // second lookup still returns null, concatenation adds empty text.
            if (primaryDescriptor == null)
            {
               catalog.refresh();
            }
            if (!lockers.Equals(""))
            {
               lockers = lockers + ", ";
            }
            lockers += catalog.getPrimaryDescriptor(userID);
         }
         return lockers;
      }
      
      /// <summary>
      /// Disembodied items ask the view for history by item ID and type. Others run a versions-of
      /// query through the server, and entries keep the order the server returns.
      /// </summary>
      public virtual Item[] getHistory()
      {
         if (this.isDisembodied())
         {
            return this.getView().getHistoryForItemID(this.getItemID(), this.getType());
         }
         com.quavavio.starteam.Query query = com.quavavio.starteam.Query.newQueryVersionsOf(this);
         java.util.Vector items = this.getServer().getItems(query);
         return (Item[]) items.toArray(new Item[items.size()]);
      }
      
      /// <summary>
      /// Builds a fresh item with this item's type, view, ID and parent, which the command then
      /// fills for the requested configuration. getParentFolder throws for disembodied items. A
      /// ServerException yields null rather than propagating.
      /// </summary>
      private Item getFromHistory(ItemConfig config, string[] propertyNames)
      {
         Item item = (Item)null;
         Server server = this.getServer();
         item = server.newItem(this.getType(), this.getView());
         item.setItemID(this.getItemID());
         item.setParentFolder(this.getParentFolder());
         CmdGetItemFromHistory cmdGetItemFromHistory = new CmdGetItemFromHistory(item, propertyNames, config);
         try
         {
            ((com.quavavio.starteam.vts.comm.CommandMacro) cmdGetItemFromHistory).execute(server.useConnection(), server.getSession().getID(), server.getViewSession(this.getView()).getID(), server.getClassID(this.getType().getName()));
         }
         catch (ServerException)
         {
            return (Item)null;
         }
         return item;
      }
      
      /// <summary>
      /// Searches the full history linearly and returns the first entry whose computed view version
      /// matches, or null. It locks on this item, the same monitor that getCommonAncestor and
      /// getTruncatedHistory take.
      /// </summary>
      public virtual Item getFromHistoryByVersion(int viewVersion)
      {
         lock (this)
         {
            Item found = (Item) null;
            Item[] history = this.getHistory();
            for (int i = 0; i < history.Length; i++)
            {
               Item historyItem = history[i];
               if (historyItem.getViewVersion() == viewVersion)
               {
                  found = historyItem;
                  break;
               }
            }
            return found;
         }
      }
      
      /// <summary>
      /// Only the label is set in the configuration; null property names are passed on to the
      /// history command.
      /// </summary>
      public virtual Item getFromHistoryByLabelID(int labelID)
      {
         ItemConfig itemConfig = new ItemConfig();
         itemConfig.setLabel(labelID);
         return this.getFromHistory(itemConfig, (string[])null);
      }
      
      /// <summary>
      /// The OLE date is passed as its double value to pick the revision current at that time.
      /// </summary>
      public virtual Item getFromHistoryByDate(OLEDate date)
      {
         ItemConfig itemConfig = new ItemConfig();
         itemConfig.setTime(date.getDoubleValue());
         return this.getFromHistory(itemConfig, (string[])null);
      }
      
      /// <summary>
      /// Differs from getAllLabels only in the last argument to getLabelsOld: false here, true
      /// there.
      /// </summary>
      public virtual Label[] getAttachedLabels()
      {
         this.verifyNotDisembodied();
         lock (this)
         {
            LabelMethods labelMethods = new LabelMethods(this.getView());
            return labelMethods.getLabelsOld(this.getItemID(), true, true, false);
         }
      }
      
      public virtual Label[] getAllLabels()
      {
         this.verifyNotDisembodied();
         lock (this)
         {
            LabelMethods labelMethods = new LabelMethods(this.getView());
            return labelMethods.getLabelsOld(this.getItemID(), true, true, true);
         }
      }
      
      /// <summary>
      /// Equality uses the item ID alone, ignoring view, server and type, and agrees with
      /// GetHashCode. Two unsaved items both carry ID -1 and so compare equal.
      /// </summary>
      public override bool Equals(object another)
      {
         bool result = false;
         if (another != null && another is Item)
         {
            result = this.getItemID() == ((Item)another).getItemID();
         }
         return result;
      }
      
      public override int GetHashCode()
      {
         return this.getItemID();
      }
      
      /// <summary>
      /// Gives the decimal item ID, for example "-1" for an unsaved item.
      /// </summary>
      public override string ToString()
      {
         return java.lang.Integer.toString(this.getItemID());
      }
      
      /// <summary>
      /// New items must be embodied. An item with nothing dirty returns without a server call, but
      /// a new item always counts as dirty.
      /// </summary>
      public virtual void update()
      {
         // The flag is read once before saving and reused afterwards, so the folder step depends
         // on the state before putItems ran.
         bool isNewItem = this.isNew();
         if (isNewItem)
         {
            this.verifyNotDisembodied();
         }
         if (!this.isDirty())
         {
            return ;
         }
         // The cached object is flagged dirty before the item is handed to putItems.
         this.getCachedObject().setDirty(true);
         java.util.Vector items = new java.util.Vector();
         items.addElement((object) this);
         this.getServer().putItems(items);
         if (isNewItem)
         {
            this.getParentFolder().addItem(this);
         }
         // After a successful save, the pending layer and dirty bits are cleared.
         this.markClean();
         // On servers whose revision level lacks client-managed status, the cached object is
         // dropped, so the next read fetches fresh values.
         if (!SystemRevisionNumbers.isClientManagedStatus(this.getServer().getRevisionLevel()))
         {
            this.setCachedObject((Cacheable)null);
         }
      }
      
      /// <summary>
      /// Lists the type, then one line per property: its name and either its value or "[not
      /// cached]". hasValue is true for every index of a new item, so new items print every
      /// property, and defaults are filled in through get. Lines end with the platform line
      /// separator.
      /// </summary>
      public virtual string toDebugString()
      {
         java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer(200);
         string property = java.lang.System.getProperty("line.separator");
         stringBuffer.append(this.getType());
         stringBuffer.append(" item" + property);
         Type type = this.getType();
         com.quavavio.starteam.Property[] properties = type.getProperties();
         for (int i = 0; i < properties.Length; i++)
         {
            Property prop = properties[i];
            string name = prop.getName();
            stringBuffer.append(name);
            stringBuffer.append(": ");
            if (this.hasValue(this.indexForName(name)))
            {
               stringBuffer.append(this.get(name));
            }
            else
            {
               stringBuffer.append("[not cached]");
            }
            stringBuffer.append(property);
         }
         return stringBuffer.ToString();
      }
      
      /// <summary>
      /// Delegates the access test for this item ID in this view to SecurityAccess; disembodied
      /// items throw first.
      /// </summary>
      public virtual bool hasPermission(int permissions)
      {
         this.verifyNotDisembodied();
         Server server = this.getServer();
         View view = this.getView();
         int itemID = this.getItemID();
         return SecurityAccess.itemAccessTest(server, view, itemID, permissions);
      }
      
      public virtual AclEntry[] getACL()
      {
         this.verifyNotDisembodied();
         return SecurityAccess.getItemACL(this.getServer(), this.getView(), this.getItemID());
      }
      
      public virtual void setACL(AclEntry[] acl)
      {
         this.verifyNotDisembodied();
         SecurityAccess.setItemACL(this.getServer(), this.getView(), this.getItemID(), acl);
      }
      
      /// <summary>
      /// The command runs with view-session ID 0 and writes into the caller's stream; the caller
      /// keeps ownership of that stream.
      /// </summary>
      [JavaThrownExceptions("1;java/io/IOException;")]
      public virtual void getAttachment(int attachmentID, OutputStream @out)
      {
         CmdGetAttachment cmdGetAttachment = new CmdGetAttachment(attachmentID, @out);
         ((com.quavavio.starteam.vts.comm.CommandMacro) cmdGetAttachment).execute(this.getServer().useConnection(), this.getServer().getSession().getID(), 0, this.getServer().getClassID(this.getType().getName()));
      }
      
      /// <summary>
      /// Returns the server-assigned attachment ID, but does not link the attachment to this item;
      /// addAttachment records it in the item's properties.
      /// </summary>
      [JavaThrownExceptions("1;java/io/IOException;")]
      public virtual int createAttachment(string name, InputStream source)
      {
         CmdCreateAttachment cmdCreateAttachment = new CmdCreateAttachment(name, source);
         ((com.quavavio.starteam.vts.comm.CommandMacro) cmdCreateAttachment).execute(this.getServer().useConnection(), this.getServer().getSession().getID(), 0, this.getServer().getClassID(this.getType().getName()));
         return cmdCreateAttachment.getAttachmentID();
      }
      
      /// <summary>
      /// Closing the buffered stream in finally also flushes it and closes the underlying file
      /// stream, whether or not the download succeeds.
      /// </summary>
      [JavaThrownExceptions("1;java/io/IOException;")]
      public virtual void getAttachmentToFile(int attachmentID, java.io.File outFile)
      {
         FileOutputStream fileOut = new FileOutputStream(outFile);
         BufferedOutputStream bufferedOut = new BufferedOutputStream(fileOut);
         try
         {
            this.getAttachment(attachmentID, bufferedOut);
         }
         finally
         {
            bufferedOut.close();
         }
      }
      
      [JavaThrownExceptions("1;java/io/IOException;")]
      public virtual int createAttachmentFromFile(string name, java.io.File source)
      {
         // Any failure while creating the attachment is passed on to the caller. The stream
         // is always closed.
         FileInputStream inputStream = new FileInputStream(source);
         BufferedInputStream bufferedStream = new BufferedInputStream(inputStream);
         int result = -1;
         try
         {
            result = this.createAttachment(name, bufferedStream);
         }
         finally
         {
            bufferedStream.close();
         }
         return result;
      }
      
      /// <summary>
      /// IDs come from the count and IDs property pair through the base array helper.
      /// </summary>
      public virtual int[] getAttachmentIDs()
      {
         com.quavavio.starteam.PropertyNames propertyNames = this.getPropertyNames();
         return this.getIntArray(propertyNames.ATTACHMENT_COUNT, propertyNames.ATTACHMENT_IDS);
      }
      
      /// <summary>
      /// Names are stored as one newline-separated string, which the helper splits using the count
      /// property.
      /// </summary>
      public virtual string[] getAttachmentNames()
      {
         com.quavavio.starteam.PropertyNames propertyNames = this.getPropertyNames();
         return this.getStringArray(propertyNames.ATTACHMENT_COUNT, propertyNames.ATTACHMENT_NAMES, "\n", false);
      }
      
      /// <summary>
      /// A newline is rejected because it is the separator inside the stored names. For example,
      /// existing "a.txt" plus "b.txt" becomes "a.txt\nb.txt". The names go into the pending layer,
      /// so update() is needed to save them.
      /// </summary>
      public virtual void addAttachment(string name, int attachmentID)
      {
         if (name.IndexOf('\n') != -1)
         {
            throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.ATTACHMENT_NAME_CONTAIN_NEWLINE));
         }
         com.quavavio.starteam.PropertyNames propertyNames = this.getPropertyNames();
         this.addToIntArray(propertyNames.ATTACHMENT_COUNT, propertyNames.ATTACHMENT_IDS, attachmentID);
         object value = this.get(propertyNames.ATTACHMENT_NAMES);
         string names = (value == null) ? "" : ((string) value);
         if (names.Length == 0)
         {
            names = name;
         }
         else
         {
            names = names + "\n" + name;
         }
         this.setCachedValue(propertyNames.ATTACHMENT_NAMES, names);
      }
      
      /// <summary>
      /// Accepts only server-calculated properties that are not dirty; anything else is reported as
      /// an internal error. The value is removed from the replica and, when present, from the
      /// pending layer, and its dirty bit is cleared. The next read then fetches the value from the
      /// server.
      /// </summary>
      [JavaFlags(4)]
      protected internal virtual void removeCachedServerCalculatedProperty(Property prop)
      {
         if (!prop.isServerCalculated())
         {
            Assert.internalError("Item.removeCachedServerCalculatedProperty(), !prop.isServerCalculated()");
         }
         int cacheIndex = prop.getCacheIndex();
         if (this.isDirty(cacheIndex))
         {
            Assert.internalError("Item.removeCachedServerCalculatedProperty(), isDirty( index )");
         }
         this.discardCachedValue(cacheIndex);
         // Checks the field rather than calling getNewData, so that no empty pending layer is
         // created.
         if (this.m_newData != (TypedResource_Data)null)
         {
            this.getNewData().remove(cacheIndex);
         }
         this.setDirty(cacheIndex, false);
      }
      
      /// <summary>
      /// Finds the ID's position and rebuilds the names without the name at that same position, so
      /// IDs and names must be kept in matching order. For example, IDs {7, 9, 12} with names {a,
      /// b, c}: removing 9 gives index 1 and names "a\nc". An unknown ID throws before anything
      /// changes.
      /// </summary>
      public virtual void removeAttachment(int attachmentID)
      {
         int[] attachmentIDs = this.getAttachmentIDs();
         int index = -1;
         for (int i = 0; i < attachmentIDs.Length; i++)
         {
            if (attachmentIDs[i] == attachmentID)
            {
               index = i;
               break;
            }
         }
         if (index == -1)
         {
            throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.ATTACHMENT_ID_MISSING));
         }
         string names = "";
         int keptCount = 0;
         string[] attachmentNames = this.getAttachmentNames();
         if (index >= attachmentNames.Length)
         {
            Assert.internalError("Item.removeAttachment()");
         }
         for (int j = 0; j < attachmentNames.Length; j++)
         {
            if (j != index)
            {
               // The first kept name is taken without a leading separator; every later one is
               // joined with "\n".
               if (keptCount++ == 0)
               {
                  names = attachmentNames[j];
               }
               else
               {
                  names = names + "\n" + attachmentNames[j];
               }
            }
         }
         com.quavavio.starteam.PropertyNames propertyNames = this.getPropertyNames();
         this.removeFromIntArray(propertyNames.ATTACHMENT_COUNT, propertyNames.ATTACHMENT_IDS, attachmentID);
         this.setCachedValue(propertyNames.ATTACHMENT_NAMES, names);
      }
      
      /// <summary>
      /// These overrides only forward to the base class; their attributes record the exceptions
      /// each one declares.
      /// </summary>
      [JavaThrownExceptions("2;com/quavavio/starteam/NoSuchPropertyException;java/lang/ClassCastException;")]
      public override int getInt(string propertyName)
      {
         return base.getInt(propertyName);
      }
      
      [JavaThrownExceptions("2;com/quavavio/starteam/NoSuchPropertyException;java/lang/ClassCastException;")]
      public override string getString(string propertyName)
      {
         return base.getString(propertyName);
      }
      
      [JavaThrownExceptions("2;com/quavavio/starteam/NoSuchPropertyException;java/lang/ClassCastException;")]
      public override OLEDate getOLEDate(string propertyName)
      {
         return base.getOLEDate(propertyName);
      }
      
      [JavaThrownExceptions("2;com/quavavio/starteam/NoSuchPropertyException;java/lang/ClassCastException;")]
      public override double getDouble(string propertyName)
      {
         return base.getDouble(propertyName);
      }
      
      [JavaThrownExceptions("2;com/quavavio/starteam/NoSuchPropertyException;java/lang/ClassCastException;")]
      public override sbyte[] getByteArray(string propertyName)
      {
         return base.getByteArray(propertyName);
      }
      
      [JavaThrownExceptions("2;com/quavavio/starteam/NoSuchPropertyException;java/lang/ClassCastException;")]
      public override int[] getIntArray(string propertyName)
      {
         return base.getIntArray(propertyName);
      }
      
      public override PropertyNames getPropertyNames()
      {
         return base.getPropertyNames();
      }
      
      public override TypeNames getTypeNames()
      {
         return base.getTypeNames();
      }
      
      public override int[] getPossibleValues(string propertyName)
      {
         return base.getPossibleValues(propertyName);
      }
      
      public override string getEnumDisplayName(string propertyName, int value)
      {
         return base.getEnumDisplayName(propertyName, value);
      }
      
      /// <summary>
      /// Checks that the server offers the merge service and that both items share repository and
      /// type. Revisions are identified by object ID plus revision number, source first and target
      /// second.
      /// </summary>
      public virtual MergePoint resolveMergePoint(Item source)
      {
         this.checkForMergeService(this.getServer());
         this.verifySameTypeAndServer(source);
         RevisionID sourceRevision = new RevisionID(source.getObjectID(), source.getRevisionNumber());
         RevisionID targetRevision = new RevisionID(this.getObjectID(), this.getRevisionNumber());
         CmdMergeResolve cmdMergeResolve = new CmdMergeResolve(this.getType().getClassID(), sourceRevision, targetRevision);
         try
         {
            ((com.quavavio.starteam.vts.comm.CommandMacro) cmdMergeResolve).execute(this.getServer().useConnection(), this.getServer().getSession().getID(), 0, 65535);
            return cmdMergeResolve.getMergePoint();
         }
         catch (ServerException ex)
         {
            // Turns the server's "no merge service" error into the unsupported-feature exception;
            // any other error is rethrown unchanged with its original stack.
            this.checkForMergeService(ex);
            throw;
         }
      }
      
      /// <summary>
      /// Records the same source-then-target pair that resolveMergePoint builds, using the current
      /// revisions of both items.
      /// </summary>
      public virtual void recordMergePoint(Item source)
      {
         this.checkForMergeService(this.getServer());
         this.verifySameTypeAndServer(source);
         MergePoint mergePoint = new MergePoint(new RevisionID(source.getObjectID(), source.getRevisionNumber()), new RevisionID(this.getObjectID(), this.getRevisionNumber()));
         CmdMergeRecord cmdMergeRecord = new CmdMergeRecord(this.getType().getClassID(), mergePoint);
         try
         {
            ((com.quavavio.starteam.vts.comm.CommandMacro) cmdMergeRecord).execute(this.getServer().useConnection(), this.getServer().getSession().getID(), 0, 65535);
         }
         catch (ServerException ex)
         {
            this.checkForMergeService(ex);
            throw;
         }
      }
      
      /// <summary>
      /// Only the server check is done here, since there is no second item whose type or repository
      /// could be compared.
      /// </summary>
      public virtual void deleteMergePoint(MergePoint mergePoint)
      {
         this.checkForMergeService(this.getServer());
         CmdMergeDelete cmdMergeDelete = new CmdMergeDelete(this.getType().getClassID(), mergePoint);
         try
         {
            ((com.quavavio.starteam.vts.comm.CommandMacro) cmdMergeDelete).execute(this.getServer().useConnection(), this.getServer().getSession().getID(), 0, 65535);
         }
         catch (ServerException ex)
         {
            this.checkForMergeService(ex);
            throw;
         }
      }
      
      /// <summary>
      /// The server check runs before the history command is executed for this item.
      /// </summary>
      public virtual MergePoint[] getMergeHistory()
      {
         this.checkForMergeService(this.getServer());
         return CmdMergeHistory.getMergeHistory(this);
      }
      
      /// <summary>
      /// Servers are compared by repository ID rather than by object, so two connections to one
      /// repository pass. Types are compared by name.
      /// </summary>
      private void verifySameTypeAndServer(Item item)
      {
         if (item == (Item)null)
         {
            Assert.nullArgument("Item");
         }
         if (!this.getServer().getRepositoryID().Equals(item.getServer().getRepositoryID()))
         {
            throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.ITEMS_FROM_DIFFERENT_SERVERS));
         }
         if (!this.getType().getName().Equals(item.getType().getName()))
         {
            throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.ITEMS_DIFFERENT_TYPES));
         }
      }
      
      private void checkForMergeService(Server server)
      {
         server.getSupportedFeatures().verifyHasMergeService();
      }
      
      /// <summary>
      /// An error with class name "Unknown" and code -1 is treated as a server without the merge
      /// service. If throwUnsupportedException returns instead, the caller rethrows the original
      /// error.
      /// </summary>
      private void checkForMergeService(ServerException ex)
      {
         if (ex.getClassName().Equals("Unknown") && ex.getErrorCode() == -1)
         {
            this.getServer().getSupportedFeatures().throwUnsupportedException(ResIDs.SERVER_NO_MERGE_SERVICE);
         }
      }
      
      /// <summary>
      /// Disembodied items give an empty name instead of the exception that getParentFolder would
      /// raise.
      /// </summary>
      public virtual string getParentFolderName()
      {
         return this.isDisembodied() ? "" : this.getParentFolder().getName();
      }
      
      public virtual string getParentFolderPath()
      {
         return this.isDisembodied() ? "" : this.getParentFolder().getPath();
      }
      
      public virtual string getParentFolderHierarchy()
      {
         return this.isDisembodied() ? "" : this.getParentFolder().getFolderHierarchy();
      }
      
      /// <summary>
      /// Uses getByProperty, so client-calculated values are computed before being formatted by the
      /// property.
      /// </summary>
      public virtual string getDisplayValue(Property prop)
      {
         object value = this.getByProperty(prop);
         return prop.getDisplayValue(value);
      }
      
      /// <summary>
      /// From revision level 72 on, read status is derived from the item's list of user IDs: the
      /// session user's presence in the list means unread. For example, a list {3, 8} with session
      /// user 8 gives READ_STATUS_UNREAD. Older servers read the READ_STATUS property directly.
      /// </summary>
      public virtual int getReadStatus()
      {
         if (this.getServer().getRevisionLevel() >= 72)
         {
            object value = this.get(this.getPropertyNames().READ_STATUS_USER_LIST);
            int[] unreadUserIDs = (int[]) value;
            int userID = this.getServer().getSession().getUserID();
            for (int i = 0; i < unreadUserIDs.Length; i++)
            {
               if (unreadUserIDs[i] == userID)
               {
                  return this.getServer().getPropertyEnums().READ_STATUS_UNREAD;
               }
            }
            return this.getServer().getPropertyEnums().READ_STATUS_READ;
         }
         return this.getInt(this.getPropertyNames().READ_STATUS);
      }
      
      /// <summary>
      /// Sends the change to the server only; no cached property is touched here.
      /// </summary>
      public virtual void modifyReadStatusForUser(bool bSetAsRead)
      {
         int itemID = this.getItemID();
         CmdListSetRead cmdListSetRead = new CmdListSetRead(itemID, bSetAsRead);
         ((com.quavavio.starteam.vts.comm.CommandMacro) cmdListSetRead).execute(this.getServer().useConnection(), this.getServer().getSession().getID(), this.getServer().getViewSession(this.getView()).getID(), this.getType().getClassID());
      }
      
      public virtual int[] getPossibleReadStatus()
      {
         return this.getPossibleValues(this.getPropertyNames().READ_STATUS);
      }
      
      public virtual string getReadStatusDisplayName(int value)
      {
         return this.getEnumDisplayName(this.getPropertyNames().READ_STATUS, value);
      }
      
      /// <summary>
      /// Follows the same pattern as getReadStatus: at level 72 and above, membership of the
      /// session user in the flag list gives FLAG_YES, otherwise FLAG_NO.
      /// </summary>
      public virtual int getFlag()
      {
         if (this.getServer().getRevisionLevel() >= 72)
         {
            object value = this.get(this.getPropertyNames().FLAG_USER_LIST);
            int[] flagUserIDs = (int[]) value;
            int userID = this.getServer().getSession().getUserID();
            for (int i = 0; i < flagUserIDs.Length; i++)
            {
               if (flagUserIDs[i] == userID)
               {
                  return this.getServer().getPropertyEnums().FLAG_YES;
               }
            }
            return this.getServer().getPropertyEnums().FLAG_NO;
         }
         return this.getInt(this.getPropertyNames().FLAG);
      }
      
      /// <summary>
      /// Sends the flag change as a bookmark command; cached flag values are not updated here.
      /// </summary>
      public virtual void modifyFlagForUser(bool setFlagged)
      {
         int itemID = this.getItemID();
         CmdSetBookmark cmdSetBookmark = new CmdSetBookmark(itemID, setFlagged);
         ((com.quavavio.starteam.vts.comm.CommandMacro) cmdSetBookmark).execute(this.getServer().useConnection(), this.getServer().getSession().getID(), this.getServer().getViewSession(this.getView()).getID(), this.getType().getClassID());
      }
      
      public virtual int[] getPossibleFlag()
      {
         return this.getPossibleValues(this.getPropertyNames().FLAG);
      }
      
      public virtual string getFlagDisplayName(int value)
      {
         return this.getEnumDisplayName(this.getPropertyNames().FLAG, value);
      }
      
      /// <summary>
      /// Returns an empty comment; being virtual, it can be overridden.
      /// </summary>
      public virtual string getNewRevisionComment()
      {
         return "";
      }
      
      /// <summary>
      /// Returns 1 when the session user is the exclusive locker, 2 when that user's name occurs as
      /// a substring of the non-exclusive lockers text, and 0 otherwise. For example, lockers "A,
      /// B" and user "B" give 2.
      /// </summary>
      public virtual int getMyLock()
      {
         int exclusiveLocker = this.getInt(this.getPropertyNames().EXCLUSIVE_LOCKER);
         int userID = this.getServer().getSession().getUserID();
         if (exclusiveLocker == userID)
         {
            return 1;
         }
         string myUserName = this.getMyUserName(userID);
         string nonExclusiveLockers = this.getString(this.getPropertyNames().NON_EXCLUSIVE_LOCKERS);
         if (nonExclusiveLockers.IndexOf(myUserName, System.StringComparison.Ordinal) != -1)
         {
            return 2;
         }
         return 0;
      }
      
      /// <summary>
      /// Refreshes the user catalog once if the ID is missing, then converts the descriptor to
      /// text.
      /// </summary>
      private string getMyUserName(int id)
      {
         Catalog catalog = this.getServer().typeForName(this.getServer().getTypeNames().USER).getCatalog();
         object primaryDescriptor = catalog.getPrimaryDescriptor(id);
         if (primaryDescriptor == null)
         {
            catalog.refresh();
         }
         return catalog.getPrimaryDescriptor(id).ToString();
      }
      
      /// <summary>
      /// Routes a command with the view session and the project component ID; the behavior methods
      /// below share it.
      /// </summary>
      private void executeCommand(com.quavavio.starteam.vts.comm.CommandMacro cmd)
      {
         cmd.execute(this.getServer().useConnection(), this.getServer().getSession().getID(), this.getServer().getViewSession(this.getView()).getID(), this.getServer().getComponentID(ServerComponentInfo.PROJECT));
      }
      
      public virtual ItemBehavior getBehavior()
      {
         this.verifyNotDisembodied();
         CmdGetItemBehavior cmdGetItemBehavior = new CmdGetItemBehavior(this.getItemID());
         this.executeCommand(cmdGetItemBehavior);
         return cmdGetItemBehavior.getItemBehavior();
      }
      
      /// <summary>
      /// A null configuration is what makes this request differ from setFixedConfig.
      /// </summary>
      public virtual void setFloatingConfig()
      {
         this.verifyNotDisembodied();
         CmdSetItemBehavior cmdSetItemBehavior = new CmdSetItemBehavior(this.getItemID(), (ViewConfiguration)null);
         this.executeCommand(cmdSetItemBehavior);
      }
      
      public virtual void setFixedConfig(ViewConfiguration config)
      {
         this.verifyNotDisembodied();
         CmdSetItemBehavior cmdSetItemBehavior = new CmdSetItemBehavior(this.getItemID(), config);
         this.executeCommand(cmdSetItemBehavior);
      }
      
      public virtual void setBranchOnChange(bool bBranchOnChange)
      {
         this.verifyNotDisembodied();
         CmdSetItemBehavior cmdSetItemBehavior = new CmdSetItemBehavior(this.getItemID(), bBranchOnChange);
         this.executeCommand(cmdSetItemBehavior);
      }
      
      /// <summary>
      /// Rejects a null comment and an unsaved item (ID -1), then changes the comment of the
      /// current revision on the server. Afterwards the cached comment is dropped so the next read
      /// fetches it. That removal requires the comment property to be server-calculated and not
      /// dirty, otherwise an internal error is reported.
      /// </summary>
      public virtual void updateRevisionComment(string comment)
      {
         if (comment == (string)null)
         {
            Assert.nullArgument("String");
         }
         int itemID = this.getItemID();
         if (itemID == -1)
         {
            throw new java.lang.IllegalStateException(Res.getString(ResIDs.NEW_ITEM_UPDATE_REVISION_COMMENT));
         }
         int objectID = this.getObjectID();
         int revisionNumber = this.getRevisionNumber();
         CmdUpdateRevisionComment cmdUpdateRevisionComment = new CmdUpdateRevisionComment(itemID, objectID, revisionNumber, comment);
         ((com.quavavio.starteam.vts.comm.CommandMacro) cmdUpdateRevisionComment).execute(this.getServer().useConnection(), this.getServer().getSession().getID(), this.getServer().getViewSession(this.getView()).getID(), this.getServer().getClassID(this.getType().getName()));
         this.removeCachedServerCalculatedProperty(this.getType().propertyForName(this.getPropertyNames().COMMENT));
      }
      
      [JavaFlags(0)]
      internal virtual void setDisembodied(bool value)
      {
         this.m_disembodied = value;
      }
      
      /// <summary>
      /// When the comment is dirty, its pending value is returned (empty for null) and its dirty
      /// bit is cleared, while the pending value itself stays. A clean comment, or a type without a
      /// comment property, gives "".
      /// </summary>
      [JavaFlags(4)]
      protected internal virtual string unsetDirtyComment()
      {
         string comment = "";
         try
         {
            string commentProperty = this.getServer().getPropertyNames().COMMENT;
            if (this.isDirty(commentProperty))
            {
               comment = this.getString(commentProperty);
               if (comment == (string)null)
               {
                  comment = "";
               }
               this.setDirty(commentProperty, false);
            }
         }
         catch (NoSuchPropertyException)
         {
            comment = "";
         }
         return comment;
      }
      
      public virtual bool isDisembodied()
      {
         return this.m_disembodied;
      }
      
      [JavaFlags(4)]
      protected internal virtual void verifyNotDisembodied()
      {
         if (this.isDisembodied())
         {
            throw new DisembodiedItemException(this.getDisembodiedMessage(), (Item) this);
         }
      }
      
      /// <summary>
      /// Virtual, so subclasses can supply their own text for DisembodiedItemException.
      /// </summary>
      [JavaFlags(4)]
      protected internal virtual string getDisembodiedMessage()
      {
         return Res.getString(ResIDs.DISEMBODIED_ITEM_OPERATION);
      }
      
      /// <summary>
      /// The parent is set even when null, but the disembodied flag is cleared only for a non-null
      /// parent.
      /// </summary>
      [JavaFlags(0)]
      internal virtual void makeEmbodied(Folder parent)
      {
         this.setParentFolder(parent);
         if (parent != (Folder)null)
         {
            this.m_disembodied = false;
         }
      }
      
      public override Type getType()
      {
         return base.getType();
      }
      
      /// <summary>
      /// Client-calculated properties are computed on each call; all others come through the
      /// pending and replica layers.
      /// </summary>
      [JavaThrownExceptions("1;com/quavavio/starteam/NoSuchPropertyException;")]
      public override object get(string propertyName)
      {
         Property property = this.getType().propertyForName(propertyName);
         return property.isClientCalculated() ? property.calculate((Item) this) : this.getCachedValue(property);
      }
      
      [JavaThrownExceptions("1;com/quavavio/starteam/NoSuchPropertyException;")]
      public virtual object getByPropertyID(int propertyID)
      {
         Property property = this.getType().propertyForPID(propertyID);
         return property.isClientCalculated() ? property.calculate((Item) this) : this.getCachedValue(property);
      }
      
      [JavaThrownExceptions("1;com/quavavio/starteam/NoSuchPropertyException;")]
      public virtual object getByProperty(Property property)
      {
         return property.isClientCalculated() ? property.calculate((Item) this) : this.getCachedValue(property);
      }
      
      /// <summary>
      /// Validates that the property is writable, normalizes date-only values, and stores the
      /// result in the pending layer, which sets or clears the dirty bit.
      /// </summary>
      [JavaThrownExceptions("2;java/lang/ClassCastException;com/quavavio/starteam/NoSuchPropertyException;")]
      public override object put(string propertyName, object propertyValue)
      {
         Property property = this.getType().propertyForName(propertyName);
         this.validateForPut(propertyName, property);
         object adjustedValue = this.adjustDateOnlyValue(property, propertyValue);
         return this.setCachedValue(property, adjustedValue);
      }
      
      /// <summary>
      /// Applies only to properties with type code 7 that have time truncation, and skips the
      /// CURRENT_SERVER_TIME marker. The value is coerced to OLEDate and replaced by its UTC noon.
      /// </summary>
      private object adjustDateOnlyValue(Property property, object value)
      {
         if (property.getTypeCode() == 7 && property.isTimeTruncated() && !com.quavavio.util.OLEDate.CURRENT_SERVER_TIME.Equals(value))
         {
            OLEDate date = (OLEDate) property.coerce(value);
            return date.getUTCNoon();
         }
         return value;
      }
      
      /// <summary>
      /// Null or empty input checks every cacheable property. Properties with a negative cache
      /// index are skipped, so they never make the result false.
      /// </summary>
      public virtual bool hasValues(string[] propertyNames)
      {
         if (propertyNames == null || propertyNames.Length == 0)
         {
            return this.hasAllValues();
         }
         for (int i = 0; i < propertyNames.Length; i++)
         {
            int cacheIndex = this.getType().propertyForName(propertyNames[i]).getCacheIndex();
            if (cacheIndex >= 0 && !this.hasValue(cacheIndex))
            {
               return false;
            }
         }
         return true;
      }
      
      /// <summary>
      /// New items are dirty by definition; otherwise the result is true if any cacheable
      /// property's dirty bit is set.
      /// </summary>
      public virtual bool isDirty()
      {
         if (this.isNew())
         {
            return true;
         }
         int cacheablePropertyCount = this.getType().getCacheablePropertyCount();
         for (int i = 0; i < cacheablePropertyCount; i++)
         {
            if (this.isDirty(i))
            {
               return true;
            }
         }
         return false;
      }
      
      public virtual bool isNew()
      {
         return this.m_bIsNew;
      }
      
      /// <summary>
      /// Embodied items also drop their entry from the folder cache. The cached object and pending
      /// edits are cleared, so unsaved changes are lost.
      /// </summary>
      public virtual void discard()
      {
         if (!this.isDisembodied())
         {
            this.getCache().discard(this.getItemID());
         }
         this.setCachedObject((Cacheable)null);
         this.markClean();
      }
      
      /// <summary>
      /// Null property names request every property. Embodied items go through the folder cache;
      /// disembodied ones ask the server directly.
      /// </summary>
      public virtual void populate()
      {
         java.util.Vector items = new java.util.Vector();
         items.addElement((object) this);
         string[] propertyNames = (string[])null;
         if (!this.isDisembodied())
         {
            this.getCache().populate(this.getView(), items, propertyNames);
         }
         else
         {
            this.getServer().populateValues(items, propertyNames);
         }
      }
      
      /// <summary>
      /// A disembodied item has no cache to consult, so it reports that a refresh is required.
      /// </summary>
      public virtual bool isRefreshRequired()
      {
         if (!this.isDisembodied())
         {
            java.util.Vector items = new java.util.Vector();
            items.addElement((object) this);
            return this.getCache().isRefreshRequired(items, (string[])null);
         }
         return true;
      }
      
      public virtual void refresh()
      {
         if (this.isRefreshRequired())
         {
            if (!this.isDisembodied())
            {
               java.util.Vector items = new java.util.Vector();
               items.addElement((object) this);
               this.getCache().refresh(this.getView(), items, (string[])null);
            }
            else
            {
               // Disembodied items refresh by discarding and reloading, which also drops any
               // unsaved edits.
               this.discard();
               this.populate();
            }
         }
      }
      
      /// <summary>
      /// Requires the same class ID and a branchable type. Both histories are truncated and ordered
      /// oldest first, then walked in lockstep while object ID and view version match, and the last
      /// match is returned. For example, [A1, A2, A3] against [A1, A2, B1] gives A2; differing
      /// first entries give null.
      /// </summary>
      public virtual Item getCommonAncestor(Item other)
      {
         if (this.getType().getClassID() != other.getType().getClassID())
         {
            throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.ITEMS_DIFFERENT_TYPES));
         }
         if (!this.isBranchable())
         {
            throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.ITEM_NOT_BRANCHABLE));
         }
         lock (this)
         {
            Vector history = Item.getTruncatedHistory(this);
            Vector otherHistory = Item.getTruncatedHistory(other);
            java.util.Enumeration revisions = history.elements();
            java.util.Enumeration otherRevisions = otherHistory.elements();
            Item ancestor = (Item)null;
            while (revisions.hasMoreElements() && otherRevisions.hasMoreElements())
            {
               Item revision = (Item)revisions.nextElement();
               Item otherRevision = (Item)otherRevisions.nextElement();
               if (Item.sameRevisions(revision, otherRevision))
               {
                  ancestor = revision;
               }
               else
               {
                  break;
               }
            }
            return ancestor;
         }
      }
      
      /// <summary>
      /// Skips entries before the first one matching the item, then keeps that entry and all later
      /// ones. Each kept entry is inserted at the front, so the result is in reverse of
      /// getHistory's order. For example, [v5, v4, v3, v2, v1] with item v3 gives [v1, v2, v3]. No
      /// match gives an empty vector.
      /// </summary>
      private static Vector getTruncatedHistory(Item item)
      {
         lock (item)
         {
            Item[] history = item.getHistory();
            Vector vector = new Vector();
            bool idReached = false;
            for (int i = 0; i < history.Length; i++)
            {
               Item entry = history[i];
               if (!idReached && Item.sameRevisions(item, entry))
               {
                  idReached = true;
               }
               if (idReached)
               {
                  vector.insertElementAt(entry, 0);
               }
            }
            return vector;
         }
      }
      
      /// <summary>
      /// Two revisions count as the same when both object ID and computed view version match.
      /// </summary>
      private static bool sameRevisions(Item i1, Item i2)
      {
         bool result;
         if (i1.getObjectID() != i2.getObjectID() || i1.getViewVersion() != i2.getViewVersion())
         {
            result = false;
         }
         else
         {
            result = true;
         }
         return result;
      }
      
      /// <summary>
      /// Valid only for embodied items with a parent; the cache is the one held by the parent
      /// folder's item collection for this type name.
      /// </summary>
      [JavaFlags(4)]
      protected internal virtual Item_Cache getCache()
      {
         if (this.isDisembodied())
         {
            Assert.internalError("Item.getCache(), isDisembodied()=true");
         }
         if (this.m_parentFolder == (Folder)null)
         {
            Assert.internalError("Item.getCache(), m_parentFolder=null");
         }
         return this.m_parentFolder.getItemCollection(this.getType().getName()).m_mgr.getItemCache();
      }
      
      /// <summary>
      /// The array is sized by the cacheable property count and filled in enumeration order.
      /// </summary>
      private string[] getCachedPropertyNames()
      {
         java.util.Enumeration enumeration = this.m_type.getCachedPropertyNames();
         int cacheablePropertyCount = this.m_type.getCacheablePropertyCount();
         string[] names = new string[cacheablePropertyCount];
         int index = 0;
         while (enumeration.hasMoreElements())
         {
            names[index] = (string)enumeration.nextElement();
            index++;
         }
         return names;
      }
      
      [JavaFlags(4)]
      internal virtual void setNewData(TypedResource_Data newData)
      {
         this.m_newData = newData;
      }
      
      /// <summary>
      /// Drops the pending layer and starts an empty bitset sized to the cacheable property count;
      /// the replica is left untouched.
      /// </summary>
      [JavaFlags(4)]
      protected internal virtual void markClean()
      {
         this.setNewData((TypedResource_Data)null);
         this.m_dirtyProperties = new java.util.BitSet(this.getType().getCacheablePropertyCount());
      }
      
      /// <summary>
      /// Creates the pending layer on demand. Callers that only want to test for it check m_newData
      /// directly so that none is created.
      /// </summary>
      [JavaFlags(4)]
      internal override TypedResource_Data getNewData()
      {
         if (this.m_newData == (TypedResource_Data)null)
         {
            this.m_newData = new TypedResource_Data(this.m_type.getData());
         }
         return this.m_newData;
      }
      
      /// <summary>
      /// Before returning the replica, brings its type data, and the pending layer's if present, up
      /// to the type's current timestamp.
      /// </summary>
      [JavaFlags(4)]
      internal virtual TypedResource_Data getReplica()
      {
         Type_Data typeData = this.getType().getData();
         TypedResource_Data cacheData = this.getCacheData();
         if (!cacheData.m_typeData.sameTimestamp(typeData))
         {
            cacheData.replaceTypeData(typeData);
         }
         if (this.m_newData != (TypedResource_Data)null)
         {
            TypedResource_Data newData = this.getNewData();
            if (!newData.m_typeData.sameTimestamp(typeData))
            {
               newData.replaceTypeData(typeData);
            }
         }
         return cacheData;
      }
      
      /// <summary>
      /// Writes into the replica without touching dirty bits, and clears the new flag, so any item
      /// that receives server values is treated as existing.
      /// </summary>
      [JavaFlags(0)]
      internal virtual void initializeReplicaValue(string propertyName, object value)
      {
         int index = this.indexForName(propertyName);
         this.getReplica().put(index, value);
         this.setNew(false);
      }
      
      [JavaFlags(0)]
      internal virtual void initializeReplicaValue(Property p, object value)
      {
         int cacheIndex = p.getCacheIndex();
         this.getReplica().put(cacheIndex, value);
         this.setNew(false);
      }
      
      /// <summary>
      /// Client-calculated properties are never writable. Server-calculated ones are writable only
      /// when the name equals the comment property, compared ignoring case.
      /// </summary>
      [JavaFlags(4)]
      [JavaThrownExceptions("2;java/lang/ClassCastException;com/quavavio/starteam/NoSuchPropertyException;")]
      protected internal virtual void validateForPut(string propertyName, Property property)
      {
         if (property.isClientCalculated())
         {
            string key = ResIDs.CANNOT_MODIFY_CLIENT_CALCULATED_PROPERTY_FMT;
            object[] args = new object[] { propertyName, property.getDisplayName() };
            throw new NotWritableException(Res.formatKey(key, args));
         }
         if (property.isServerCalculated() && !string.Equals(propertyName, this.getPropertyNames().COMMENT, System.StringComparison.OrdinalIgnoreCase))
         {
            string key = ResIDs.CANNOT_MODIFY_SERVER_CALCULATED_PROPERTY_FMT;
            object[] args = new object[] { propertyName, property.getDisplayName() };
            throw new NotWritableException(Res.formatKey(key, args));
         }
      }
      
      /// <summary>
      /// A new item reports every index as having a value, since reads supply defaults. A negative
      /// index gives false; otherwise the replica or the pending layer must hold the value.
      /// </summary>
      [JavaFlags(4)]
      protected internal virtual bool hasValue(int index)
      {
         bool result = false;
         if (this.isNew())
         {
            result = true;
         }
         else if (index < 0)
         {
            result = false;
         }
         else
         {
            result = this.hasReplicatedValue(index) || this.hasNewValue(index);
         }
         return result;
      }
      
      /// <summary>
      /// Tests the field so that no empty pending layer is created.
      /// </summary>
      [JavaFlags(4)]
      protected internal virtual bool hasNewValue(int index)
      {
         return (this.m_newData != (TypedResource_Data)null) ? this.getNewData().hasValue(index) : false;
      }
      
      [JavaFlags(4)]
      protected internal virtual bool hasReplicatedValue(int index)
      {
         return (this.getCachedObject() != (Cacheable)null) ? this.getReplica().hasValue(index) : false;
      }
      
      [JavaFlags(0)]
      internal virtual bool isDirty(string propertyName)
      {
         return this.isDirty(this.indexForName(propertyName));
      }
      
      [JavaFlags(4)]
      protected internal virtual bool isDirty(int index)
      {
         return this.m_dirtyProperties.get(index);
      }
      
      [JavaFlags(4)]
      protected internal virtual void setDirty(string propertyName, bool bDirty)
      {
         this.setDirty(this.indexForName(propertyName), bDirty);
      }
      
      [JavaFlags(4)]
      protected internal virtual void setDirty(int index, bool bDirty)
      {
         if (bDirty)
         {
            this.m_dirtyProperties.set(index);
         }
         else
         {
            this.m_dirtyProperties.clear(index);
         }
      }
      
      [JavaFlags(4)]
      protected internal virtual void setNew(bool bIsNew)
      {
         this.m_bIsNew = bIsNew;
      }
      
      [JavaThrownExceptions("1;com/quavavio/starteam/NoSuchPropertyException;")]
      [JavaFlags(0)]
      internal virtual int indexForName(string propertyName)
      {
         return this.getType().propertyForName(propertyName).getCacheIndex();
      }
      
      [JavaFlags(4)]
      protected internal virtual void discardCachedValue(int index)
      {
         if (this.getCachedObject() != (Cacheable)null)
         {
            this.getReplica().remove(index);
         }
      }
      
      [JavaFlags(4)]
      [JavaThrownExceptions("1;com/quavavio/starteam/NoSuchPropertyException;")]
      protected internal virtual object getCachedValue(string propertyName)
      {
         return this.getCachedValue(this.getType().propertyForName(propertyName));
      }
      
      /// <summary>
      /// On a missing value, a new item stores the property's default in the replica, so later
      /// reads find it there. An existing item logs a fetch message naming the type and property
      /// and loads all its values from the server before the value is read.
      /// </summary>
      [JavaFlags(4)]
      protected internal virtual object getReplicaValue(Property property)
      {
         int cacheIndex = property.getCacheIndex();
         if (!this.getReplica().hasValue(cacheIndex))
         {
            if (this.isNew())
            {
               this.getReplica().put(cacheIndex, property.getDefaultValue());
            }
            else
            {
               string value = this.getType().getName() + ".get(\"" + property.getName() + "\")";
               object[] args = new object[] { value };
               com.quavavio.starteam.vts.comm.NetMonitor.println(Res.formatKey(ResIDs.FETCH_TRIGGERED_NET_MONITOR_MSG_FMT, args));
               this.retrieveReplicatedData();
            }
         }
         return this.getReplica().get(cacheIndex);
      }
      
      /// <summary>
      /// A pending edit wins; otherwise the replica value is used, which may be fetched or
      /// defaulted.
      /// </summary>
      [JavaFlags(4)]
      protected internal virtual object getCachedValue(Property property)
      {
         int cacheIndex = property.getCacheIndex();
         return !this.hasNewValue(cacheIndex) ? this.getReplicaValue(property) : this.getNewData().get(cacheIndex);
      }
      
      /// <summary>
      /// Both client-calculated and server-calculated properties are left out, even when their
      /// dirty bits are set.
      /// </summary>
      [JavaFlags(0)]
      internal virtual Property[] getDirtyProperties()
      {
         Property[] properties = this.getType().getProperties();
         int count = properties.Length;
         java.util.Vector vector = new java.util.Vector();
         for (int i = 0; i < count; i++)
         {
            Property property = properties[i];
            if (!property.isClientCalculated() && !property.isServerCalculated() && this.isDirty(property.getCacheIndex()))
            {
               vector.addElement(property);
            }
         }
         return (Property[]) vector.toArray(new Property[vector.size()]);
      }
      
      /// <summary>
      /// Asks the server directly for all values of this item, bypassing the folder cache even for
      /// embodied items.
      /// </summary>
      [JavaFlags(4)]
      protected internal virtual void retrieveReplicatedData()
      {
         java.util.Vector items = new java.util.Vector();
         items.addElement((object) this);
         this.getServer().populateValues(items, (string[])null);
      }
      
      [JavaFlags(4)]
      protected internal virtual object setCachedValue(string propertyName, object value)
      {
         return this.setCachedValue(this.getType().propertyForName(propertyName), value);
      }
      
      /// <summary>
      /// Reads the replica value first, which may fetch it or fill in a default, then coerces the
      /// new value; a null result is asserted. The value goes into the pending layer, and the dirty
      /// bit records whether it differs from the replica. For example, writing the replica's own
      /// comment back clears the bit while the pending value stays.
      /// </summary>
      [JavaFlags(4)]
      protected internal virtual object setCachedValue(Property property, object value)
      {
         object replicaValue = this.getReplicaValue(property);
         object coercedValue = property.coerce(value);
         if (coercedValue == null)
         {
            Assert.nullArgument("Object");
         }
         int cacheIndex = property.getCacheIndex();
         object result = this.getNewData().put(cacheIndex, coercedValue);
         this.setDirty(cacheIndex, !Property.areValuesEqual(coercedValue, replicaValue));
         return result;
      }
      
      /// <summary>
      /// Checks every cacheable index through hasValue, so a new item always passes.
      /// </summary>
      private bool hasAllValues()
      {
         for (int i = 0; i < this.getType().getCacheablePropertyCount(); i++)
         {
            if (!this.hasValue(i))
            {
               return false;
            }
         }
         return true;
      }
      
      /// <summary>
      /// Asks SecurityAccess for the owner of this item ID in this view, using the m_server field
      /// directly.
      /// </summary>
      public virtual int getOwner()
      {
         return SecurityAccess.getItemOwner(this.m_server, this.getView(), this.getItemID());
      }
      
      public virtual void acquireOwnership()
      {
         SecurityAccess.acquireItemOwnership(this.m_server, this.getView(), this.getItemID());
      }
      
      /// <summary>
      /// The parent folder is the securable container, so this can trigger the same lazy lookup and
      /// disembodied check as getParentFolder.
      /// </summary>
      public virtual ISecurableContainer getParentContainer()
      {
         return this.getParentFolder();
      }
      
      /// <summary>
      /// Runs first in every constructor, before initialize, so each item starts as new and
      /// embodied.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private void initFields()
      {
         this.m_bIsNew = true;
         this.m_disembodied = false;
      }
   }
}
