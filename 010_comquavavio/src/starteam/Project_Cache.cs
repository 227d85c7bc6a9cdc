using System;
using System.ComponentModel;
using java.util;
using com.quavavio.util;
using com.quavavio.starteam;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Caches project data for one server and keeps it current from server project events,
	/// re-posting each event to every event queue so registered marshalers see it on their own
	/// queue.
	/// </summary>
	public class Project_Cache : TypedResource_Cache, MPXProjectEvent_Source
	{
		internal Project_Cache(Server_CacheManager mgr, Type type) : base(mgr, type)
		{
			_initialize();
			this.m_nCacheablePropertyCount = type.getCacheablePropertyCount();
		}
		/// <summary>
		/// Discarding leaves a placeholder rather than removing the entry: the cached data is
		/// replaced by an empty record with the same ID, so later lookups still find an entry but
		/// it is no longer fully populated. Only IDs already cached are affected.
		/// </summary>
		protected internal override void discard(int id)
		{
			lock (this) {
				TypedResource_Data tempData = ((TypedResource_Data) base.getCached(id));
				if ((tempData != null))
				{
					TypedResource_Data data = new TypedResource_Data(this.getTypeData());
					data.setID(id);
					base.set(data);
				}
			}
		}
		/// <summary>
		/// Every requested ID must already have a cached record; fetch fills that record in place
		/// with the project's properties from the server, so the returned array holds the same
		/// objects the cache holds.
		/// </summary>
		protected internal override Cacheable[] fetch(Object repository, int[] ids)
		{
			Server server = (Server) repository;
			TypedResource_Data[] datas = new TypedResource_Data[ids.Length];
			for (int i = 0; (i < datas.Length); i++)
			{
				TypedResource_Data data = ((TypedResource_Data) base.getCached(ids[i]));
				if ((data == null))
				{
					// A missing record here is treated as an internal error. Without it, the next
					// line would store null in the result.
					Assert.internalError("Project_Cache.fetch(), data=null");
				}

				datas[i] = data;

				// Fills the cached record in place, one server call per ID, so callers holding the
				// record see the new values.
				Project_Cmd_GetProperties.execute(server, data);
			}

			return datas;
		}
		protected internal override CacheRef newCacheRef(Object repository, Cacheable obj)
		{
			Server server = (Server) repository;
			TypedResource_Data data = ((TypedResource_Data) obj);
			return new Project(server, data);
		}
		/// <summary>
		/// The cache is updated before the event is posted, so marshalers running later on their
		/// queues read data that already reflects the event.
		/// </summary>
		public virtual void handleMPXProjectEvent(MPXObjectEvent @event)
		{
			lock (this) {
				String eventVerb = @event.getEventVerb();
				TypedResource_Data data = this.getData(@event);
				// Verbs other than New, Modify and Delete mark every cached entry dirty, since the
				// event cannot be applied to a single entry.
				if (((String) eventVerb).Equals("New"))
				    this.OnProjectAdded(@event, data);
				else if (((String) eventVerb).Equals("Modify"))
				    this.OnProjectChanged(@event, data);
				else if (((String) eventVerb).Equals("Delete"))
				    this.OnProjectDeleted(@event, data);
				else
				    base.setAllDirty();

				// One dispatch is posted per queue; each dispatch later calls only the marshalers
				// bound to that queue, so no marshaler is called twice for one event.
				MPXEventQueue[] queues = this.getEventQueues();
				int qCount = queues.Length;
				for (int q = 0; (q < qCount); q++) {
					MPXEventQueue Q = queues[q];
					Q.postEvent(new EventDispatch(this, Q, @event, data));
				}
			}
		}
		/// <summary>
		/// With MPX down, cached state cannot be trusted and every given project is refreshed. With
		/// MPX up, only dirty or partly filled projects are, and nothing happens if none qualify.
		/// </summary>
		public virtual void refresh(Server server, Vector projects)
		{
			lock (this) {
				Vector refreshThese = null;
				// If MPX isn't alive, then always refresh
				if (!base.isMPXAvailable())
				{
					refreshThese = projects;
				}
				else
				{
					refreshThese = new Vector();
					if (!checkRefresh(projects, refreshThese))
					{
						return;
					}
				}

				base.internalRefresh(server, refreshThese);
			}
		}
		/// <summary>
		/// The ID list must be fetched again when the caller's copy is older than the last add or
		/// delete seen here. Equal timestamps count as current.
		/// </summary>
		public virtual bool isRefreshIDsRequired(long timestampIDs)
		{
			return (timestampIDs < base.getIDsLastModified());
		}
		/// <summary>
		/// A null refreshThese asks only whether any project needs a refresh, returning true at the
		/// first one found. A non-null vector collects every such project and true is returned only
		/// if at least one was added.
		/// </summary>
		public virtual bool checkRefresh(Vector projects, Vector refreshThese)
		{
			Enumeration e = projects.elements();
			while (e.hasMoreElements())
			{
				Project fullProject = ((Project) e.nextElement());
				TypedResource_Data data = ((TypedResource_Data) fullProject.getCachedObject());
				if ((((Cacheable) data).isDirty() || (!this.isFullyPopulated(data))))
				{
					if ((refreshThese == null))
					{
						return true;
					}

					refreshThese.addElement(fullProject);
				}
			}
			return ((refreshThese != null) && (refreshThese.size() > 0));
		}
		/// <summary>
		/// A fetch is also needed when the base cache thinks the entry is current but some
		/// cacheable property has no value, as with the placeholders left by discard.
		/// </summary>
		protected internal override bool isFetchRequired(Cacheable obj, Object repository)
		{
			if (base.isFetchRequired(obj, repository))
			{
				return true;
			}

			if (!this.isFullyPopulated(((TypedResource_Data) obj)))
			{
				return true;
			}

			return false;
		}
		/// <summary>
		/// Only the first m_nCacheablePropertyCount property slots are checked. The count comes
		/// from the type at construction, so a count of zero makes every record count as fully
		/// populated.
		/// </summary>
		protected internal virtual bool isFullyPopulated(TypedResource_Data data)
		{
			for (int index = 0; (index < this.m_nCacheablePropertyCount); index++)
			{
				if ((!data.hasValue(index)))
				{
					return false;
				}
			}

			return true;
		}
		/// <summary>
		/// A new project changes the set of IDs, so the ID timestamp is advanced and
		/// isRefreshIDsRequired reports stale lists.
		/// </summary>
		private void OnProjectAdded(MPXObjectEvent @event, TypedResource_Data data)
		{
			base.set(data);
			base.setIDsModified();
		}
		/// <summary>
		/// A modify only replaces the data; the set of IDs stays the same, so the ID timestamp is
		/// left alone.
		/// </summary>
		private void OnProjectChanged(MPXObjectEvent @event, TypedResource_Data data)
		{
			base.set(data);
		}
		/// <summary>
		/// A delete leaves a placeholder through discard and advances the ID timestamp, since the
		/// set of IDs changed.
		/// </summary>
		private void OnProjectDeleted(MPXObjectEvent @event, TypedResource_Data data)
		{
			this.discard(data.getID());
			base.setIDsModified();
		}
		private MPXEventQueue[] getEventQueues()
		{
			return ((Server_CacheManager) base.getParent()).getEventQueues();
		}
		/// <summary>
		/// Runs on the queue's thread. It locks the marshaler list instead of the cache, so adding
		/// or removing marshalers cannot change the list while it is being walked.
		/// </summary>
		private void invokeMPXProjectEventMarshalers(MPXEventQueue Q, MPXObjectEvent @event, TypedResource_Data data)
		{
			lock (this.m_MPXProjectEventMarshalers) {
				Enumeration e = this.m_MPXProjectEventMarshalers.elements();
				while (e.hasMoreElements())
				{
					MPXProjectEvent_Marshaler marshaler = ((MPXProjectEvent_Marshaler) e.nextElement());
					// Marshalers are matched to the queue by reference, so each is called only on
					// the queue it registered with.
					if ((marshaler.getEventQueue() == Q))
					{
						marshaler.handleMPXProjectEvent(@event, data);
					}
				}
			}
		}
		public virtual void addMPXProjectEventMarshaler(MPXProjectEvent_Marshaler m)
		{
			lock (this.m_MPXProjectEventMarshalers) {
				this.m_MPXProjectEventMarshalers.addElement(m);
			}
		}
		public virtual void removeMPXProjectEventMarshaler(MPXProjectEvent_Marshaler m)
		{
			lock (this.m_MPXProjectEventMarshalers) {
				this.m_MPXProjectEventMarshalers.removeElement(m);
			}
		}
		/// <summary>
		/// Listing all project IDs through this cache counts as an internal error; IDs are only
		/// fetched for projects already known.
		/// </summary>
		protected internal override int[] fetchAllIDs(Object repository)
		{
			Assert.internalError("Project_Cache.fetchAllIDs()");
			return null;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void _initialize()
		{
			this.m_MPXProjectEventMarshalers = new Vector();
			this.m_nCacheablePropertyCount = 0;
		}
		private Vector m_MPXProjectEventMarshalers;
		private int m_nCacheablePropertyCount;

		/// <summary>
		/// Carries one event and its data to a single queue, so the marshalers can be called later
		/// on that queue's thread instead of while the cache lock is held.
		/// </summary>
		internal class EventDispatch : java.lang.Runnable
		{
			public virtual void run()
			{
				cache.invokeMPXProjectEventMarshalers(queue, mpxEvent, data);
			}

			public EventDispatch(Project_Cache cache, MPXEventQueue queue, MPXObjectEvent mpxEvent, TypedResource_Data data)
			{
				this.cache = cache;
				this.queue = queue;
				this.mpxEvent = mpxEvent;
				this.data = data;
			}
			private Project_Cache cache;
			private MPXEventQueue queue;
			private MPXObjectEvent mpxEvent;
			private TypedResource_Data data;
		}
	}

	/// <summary>
	/// Class that represents a promotion model. Each view can have 
	/// multiple promotion models each of which can have multiple 
	/// promotion states.
	/// </summary>
	/// <remarks>
	/// <code>PromotionModel</code> is used to get promotion states
	/// out of a view. Each view can have multiple promotion models.
	/// Each promotion model can have multiple down-level states.  
	/// </remarks>
	public class PromotionModel : SimpleTypedResource
	{
		/// <summary>
		/// Constructs a new PromotionModel object.
		/// </summary>
		/// <param name="view">The View that contains this model.</param>
		internal PromotionModel(View view) : base(view.getServer().typeForName(view.getServer().getTypeNames().PROMOTIONMODEL))
		{
			// Starts with no states, so getPromotionStates and toDebugString see an empty array,
			// never null, until states are set.
			this._initialize();
			this.m_view = view;
			/*
			 * Initialize object.
			 */
			this.put(view.getServer().getPropertyNames().OBJECT_ID, new java.lang.Integer(-1));
			this.setName("");
			this.setDescription("");
		}
		/// <summary>
		/// Get the owning view.
		/// </summary>
		/// <returns>The View that contains this promotion model.</returns>
		public virtual View getView()
		{
			return  this.m_view;
		}
		/// <summary>
		/// Returns the object ID (database ID) of the promotion model.
		/// </summary>
		/// <returns>The object ID of the promotion model.</returns>
		public virtual int getObjectID()
		{
			return this.getInt(this.getPropertyNames().OBJECT_ID);
		}
		/// <summary>
		/// Returns the ID (database ID) of the promotion model (same as
		/// object ID).
		/// </summary>
		/// <returns>The ID of the promotion model.</returns>
		public override int getID()
		{
			return this.getObjectID();
		}
		/// <summary>
		/// Gets the name of the promotion model.
		/// </summary>
		/// <returns>The name of the promotion model.</returns>
		public override String getName()
		{
			return (((String) this.getString(this.getPropertyNames().PROMOTIONMODEL_NAME)));
		}
		/// <summary>
		/// Sets the name of the promotion model.
		/// </summary>
		/// <param name="name">The new name of the promotion model.</param>
		public virtual void setName(String name)
		{
			this.put(this.getPropertyNames().PROMOTIONMODEL_NAME, name);
		}
		/// <summary>
		/// Gets the description of the promotion model.
		/// </summary>
		/// <returns>The description of the promotion model.</returns>
		public virtual String getDescription()
		{
			return (((String) this.getString(this.getPropertyNames().PROMOTIONMODEL_DESCRIPTION)));
		}
		/// <summary>
		/// Sets the description of the promotion model.
		/// </summary>
		/// <param name="description">The new description of the promotion model.</param>
		public virtual void setDescription(String description)
		{
			this.put(this.getPropertyNames().PROMOTIONMODEL_DESCRIPTION, description);
		}
		/// <summary>
		/// Gets the date/time this promotion model was created.
		/// </summary>
		/// <returns>The date and time this promotion model was created.</returns>
		public virtual OLEDate getCreatedOn()
		{
			return (((OLEDate) this.getOLEDate(this.getPropertyNames().CREATED_TIME)));
		}
		/// <summary>
		/// Gets the user ID of the user that created this promotion model.
		/// </summary>
		/// <returns>The user ID of the user that created this promotion model.</returns>
		public virtual int getCreatedBy()
		{
			return this.getInt(this.getPropertyNames().CREATED_USER_ID);
		}
		/// <summary>
		/// Gets the date/time this promotion model was deleted (<code>null</code> 
		/// if it is not deleted).
		/// </summary>
		/// <returns>The date and time this promotion model was deleted, or <code>null</code>
		/// if the promotion model is not deleted.</returns>
		public virtual OLEDate getDeletedOn()
		{
			return (((OLEDate) this.getOLEDate(this.getPropertyNames().DELETED_TIME)));
		}
		/// <summary>
		/// Gets the user ID of the user that deleted this promotion model.
		/// This should be passed as a session impersonation parameter to get
		/// the user name.
		/// </summary>
		/// <returns>The user ID of the user that deleted this promotion model.</returns>
		public virtual int getDeletedBy()
		{
			return this.getInt(this.getPropertyNames().DELETED_USER_ID);
		}
		/// <summary>
		/// Gets the down-level promotion states defined for this model.
		/// </summary>
		/// <returns>The down-level states defined for this model.</returns>
		public virtual PromotionState[] getPromotionStates()
		{
			return this.m_states;
		}
		/// <summary>
		/// Defines the down-level promotion states defined for this model.
		/// </summary>
		/// <param name="states">The new down-level states for 
		/// this model.</param>
		public virtual void setPromotionStates(PromotionState[] states)
		{
			// Stores the caller's array as given; a null here makes toDebugString fail when it
			// reads states.Length.
			this.m_states = states;
		}
		/// <summary>
		/// Updates the server by adding this model if it is new or this is 
		/// a new version of the model.
		/// </summary>
		public virtual void update()
		{
			// Sent as a one-element list through the server's bulk put.
			Vector models = new Vector();
			models.addElement(this);
			this.getView().getServer().putItems(models);
		}
		public virtual String toDebugString()
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			String nl = (String) java.lang.System.getProperty("line.separator");

			/*
			 * Output promotion model's values.
			 */
			sb.append(("*PROMOTION MODEL*" + nl));
			sb.append(("ID: " + this.getObjectID() + nl));
			sb.append(("Name: " + this.getName() + nl));
			sb.append(("Description: " + this.getDescription() + nl));
			sb.append(("Created by: " + this.getCreatedBy() + nl));
			sb.append(("Created On: " + ((Object) this.getCreatedOn() ?? "null") + nl));
			sb.append(("Deleted by: " + this.getDeletedBy() + nl));
			sb.append(("Deleted on: " + ((Object) this.getDeletedOn() ?? "null") + nl));
			sb.append(("States:" + nl));

			/*
			 * Output states.
			 */
			PromotionState[] states = this.getPromotionStates();
			for (int i = 0; (i < states.Length); i++)
			{
				sb.append((
					"   [" + states[i].getObjectID() + "] " + 
					states[i].getName() + " (" + 
					states[i].getDescription() + ") " + 
					" label id: " + states[i].getLabelID() + 
					" by: " + states[i].getCreatedBy() + 
					" on: " + ((Object) states[i].getCreatedOn() ?? "null") + 
					nl));
			}

			return sb.ToString();
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void _initialize()
		{
			this.m_states = new PromotionState[0];
			this.m_view = null;
		}
		private View m_view;
		private PromotionState[] m_states;
	}


	/// <summary>
	/// Class that represents a down-level state.  Each promotion model may have
	/// multiple down-level states.
	/// </summary>
	/// <remarks> 
	/// <code>PromotionState</code> is retrieved from a promotion model.  Each
	/// state has a label ID representing the current label for that state.
	/// </remarks>
	public class PromotionState : SimpleTypedResource, ISecurableObject
	{
		/// <summary>
		/// Constructs a new PromotionState object.
		/// </summary>
		/// <param name="model">The PromotionModel that contains this state.</param>
		public PromotionState(PromotionModel model) : base(model.getView().getServer().typeForName(model.getView().getServer().getTypeNames().PROMOTIONSTATE))
		{
			this._initialize();
			this.m_model = model;
			/*
			 * Initialize object.
			 */
			this.put(model.getView().getServer().getPropertyNames().OBJECT_ID, new java.lang.Integer(-1));
			this.setName("");
			this.setDescription("");
			this.setLabelID(-1);
		}
		/// <summary>
		/// Get the owning PromotionModel.
		/// </summary>
		/// <returns>The PromotionModel that contains this state.</returns>
		public virtual PromotionModel getPromotionModel()
		{
			return  this.m_model;
		}
		/// <summary>
		/// Returns the object ID (database ID) of the promotion state.
		/// </summary>
		/// <returns>The object ID of the promotion state.</returns>
		public virtual int getObjectID()
		{
			return this.getInt(this.getPropertyNames().OBJECT_ID);
		}
		/// <summary>
		/// Returns the ID (database ID) of the promotion state
		/// (same as the object ID).
		/// </summary>
		/// <returns>The ID of the promotion state.</returns>
		public override int getID()
		{
			return this.getObjectID();
		}
		/// <summary>
		/// Gets the name of the promotion state.
		/// </summary>
		/// <returns>The name of the promotion state.</returns>
		public override String getName()
		{
			return (((String) this.getString(this.getPropertyNames().PROMOTIONSTATE_NAME)));
		}
		/// <summary>
		/// Sets the name of the promotion state.
		/// </summary>
		/// <param name="name">The new name of the promotion state.</param>
		public virtual void setName(String name)
		{
			this.put(this.getPropertyNames().PROMOTIONSTATE_NAME, name);
		}
		/// <summary>
		/// Gets the description of the promotion state.
		/// </summary>
		/// <returns>The description of the promotion state.</returns>
		public virtual String getDescription()
		{
			return (((String) this.getString(this.getPropertyNames().PROMOTIONSTATE_DESCRIPTION)));
		}
		/// <summary>
		/// Sets the description of the promotion state.
		/// </summary>
		/// <param name="description">The new description of the promotion state.</param>
		public virtual void setDescription(String description)
		{
			this.put(this.getPropertyNames().PROMOTIONSTATE_DESCRIPTION, description);
		}
		/// <summary>
		/// Gets the label ID of the label representing the promotion state.
		/// </summary>
		/// <returns>The Label ID of the label representing the promotion state.</returns>
		public virtual int getLabelID()
		{
			return this.getInt(this.getPropertyNames().PROMOTIONSTATE_LABEL_ID);
		}
		/// <summary>
		/// Sets the label ID of the label representing the promotion state.
		/// </summary>
		/// <param name="labelID">The Label ID of the label representing the 
		/// promotion state.</param>
		public virtual void setLabelID(int labelID)
		{
			this.put(this.getPropertyNames().PROMOTIONSTATE_LABEL_ID, new java.lang.Integer(labelID));
		}
		/// <summary>
		/// Gets the date/time this promotion state was created.
		/// </summary>
		/// <returns>The date and time this promotion state was created.</returns>
		public virtual OLEDate getCreatedOn()
		{
			return (((OLEDate) this.getOLEDate(this.getPropertyNames().CREATED_TIME)));
		}
		/// <summary>
		/// Gets the user ID of the user that created this promotion state.
		/// </summary>
		/// <returns>The user ID of the user that created this promotion state.</returns>
		public virtual int getCreatedBy()
		{
			return this.getInt(this.getPropertyNames().CREATED_USER_ID);
		}
		/// <summary>
		/// Gets the date/time this promotion state was deleted (<code>null</code> 
		/// if it is not deleted).
		/// </summary>
		/// <returns>The date and time this promotion state was deleted, or <code>null</code>
		/// if the promotion state is not deleted.</returns>
		public virtual OLEDate getDeletedOn()
		{
			return (((OLEDate) this.getOLEDate(this.getPropertyNames().DELETED_TIME)));
		}
		/// <summary>
		/// Gets the user ID of the user that deleted this promotion state.
		/// This should be passed as a session impersonation parameter to get
		/// the user name.
		/// </summary>
		/// <returns>The user ID of the user that deleted this promotion state.</returns>
		public virtual int getDeletedBy()
		{
			return this.getInt(this.getPropertyNames().DELETED_USER_ID);
		}
		/// <summary>
		/// Retrieves the Access Control List for security on this promotion  
		/// state object.
		/// </summary>
		public virtual AclEntry[] getACL()
		{
			// A state with no model has no view to check against, so it yields a null ACL and
			// setACL does nothing. The owner and permission methods below have no such check and
			// need a model.
			if ((this.m_model != null))
			{
				View parentView = this.m_model.getView();
				return ((AclEntry[]) SecurityAccess.getObjectACL(parentView.getServer(), parentView, this.getObjectID(), this.getType().getClassID()));
			}

			return null;
		}
		/// <summary>
		/// Sets the Access Control List for security on this promotion state  
		/// object.
		/// </summary>
		/// <param name="acl">The new ACL for this object</param>
		public virtual void setACL(AclEntry[] acl)
		{
			if ((this.m_model != null))
			{
				View parentView = this.m_model.getView();
				SecurityAccess.setObjectACL(parentView.getServer(), parentView, this.getObjectID(), this.getType().getClassID(), acl);
			}
		}
		/// <summary>
		/// Retrieves the User Id of the user that owns this Security Object
		/// </summary>
		/// <returns>User ID of the owner of this object</returns>
		public virtual int getOwner()
		{
			return SecurityAccess.getObjectOwner(this.getType().getServer(), this.m_model.getView(), this.getType().getClassID(), this.getObjectID());
		}
		/// <summary>
		/// Acquires ownership of this object by setting the object's owner property 
		/// to the current user's user id.
		/// </summary>
		public virtual void acquireOwnership()
		{
			SecurityAccess.acquireObjectOwnership(this.getType().getServer(), this.m_model.getView(), this.getType().getClassID(), this.getObjectID());
		}
		/// <summary>
		/// Retrieves the container that holds this object
		/// </summary>
		/// <returns>ISecurableContainer object that is the parent of this object.</returns>
		public virtual ISecurableContainer getParentContainer()
		{
			return  this.m_model.getView();
		}
		/// <summary>
		/// Tests if the current user has specified permissions to this object.
		/// </summary>
		/// <param name="permissions">bitfield of ACL permissions that we wish to test the user for.</param>
		/// <returns>true if the user has the requested permissions, false if not.</returns>
		public virtual bool hasPermission(int permissions)
		{
			return SecurityAccess.objectAccessTest(this.getType().getServer(), this.m_model.getView(), this.getType().getClassID(), this.getObjectID(), permissions);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void _initialize()
		{
			this.m_model = null;
		}
		private PromotionModel m_model;
	}
}
