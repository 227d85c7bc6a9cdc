using System;
using com.ms.vjsharp.cor;
namespace com.quavavio.starteam
{
	/// <summary> A class of task items.
	/// </summary>
	/// <version>  StarTeam 4.0
	/// </version>
	/// <since> StarTeam 4.0
	/// </since>
	/// 
	/// <seealso cref="com.quavavio.starteam.ItemFactory.createTask">
	/// </seealso>
	//==============================================================================

	//##ModelId=3DCE1635036D
	public partial class Task : Item
	{
		/// <summary> Task item constructor.
		/// </summary>
		/// <param name="server">the Server object that owns this item
		/// </param>
		/// <param name="view">the View object that this item will reside in after checkin
		/// </param>
		/// <seealso cref="com.quavavio.starteam.Folder.createTask">
		/// </seealso>
		//--------------------------------------------------------------------------
		[JavaFlags(0)] //##ModelId=3DCE1635036E
		internal Task(Server server, View view):base(server.getTypeNames().TASK, server, view)
		{
			// Creates every pending-change collection before any other method can touch it, so
			// work-record and dependency lists are never null, even on an item that has never been
			// saved.
			initializeCollections();
		}
		/// <summary> Task item constructor.
		/// </summary>
		/// <param name="server">the Server object that owns this item
		/// </param>
		/// <param name="view">the View object that owns this item
		/// </param>
		/// <param name="id">the unique server-supplied identification code for this topic
		/// </param>
		/// <seealso cref="com.quavavio.starteam.Folder.createTask">
		/// </seealso>
		//--------------------------------------------------------------------------
		[JavaFlags(0)] //##ModelId=3DCE1635036F
		internal Task(Server server, View view, int id):base(server.getTypeNames().TASK, server, view, id)
		{
			// Items built from a server id start with empty local lists as well; work records and
			// links are loaded lazily on first access, not here.
			initializeCollections();
		}
		/// <summary> Task item constructor.
		/// </summary>
		/// <param name="parentFolder">the Folder object that will contain the Task after it is checked in
		/// </param>
		/// <seealso cref="com.quavavio.starteam.Folder.createTask">
		/// </seealso>
		//--------------------------------------------------------------------------
		//##ModelId=3DCE1635037E
		public Task(Folder parentFolder):base(parentFolder.getTypeNames().TASK, parentFolder.getServer(), parentFolder.getView())
		{
			// Collections have to exist before setParentFolder runs, because any put that reaches
			// isDirty reads the work-record and dependency lists.
			initializeCollections();
			// The folder is recorded as a property of the new item, and the item only lands in it
			// after the next update.
			setParentFolder(parentFolder);
		}

		/// <summary>
		/// Task item constructor. Creates a task which will be a child of the given task.
		/// </summary>
		/// <param name="parentTask">the Task object that will be the parent of the new Task</param>
		/// <remarks>
		/// Newly created tasks are assigned default properties. Typically one would modify
		/// the properties on the newly created task and perform an update on the task to
		/// check it in. 
		/// </remarks>
		//--------------------------------------------------------------------------
		//##ModelId=3DCE1635038D
		public Task(Task parentTask):this(parentTask.getParentFolder())
		{
			// The child reuses the parent's folder and is linked only by TASK_PARENT_ID. The
			// parent's object id is copied at this point, so a later change to the parent is not
			// followed.
			this.setParentID(parentTask.getObjectID());
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350397
		[JavaThrownExceptions("2;com/quavavio/starteam/NoSuchPropertyException;java/lang/ClassCastException;")]
		public override System.Object put(System.String propertyName, System.Object value_Renamed)
		{
			// TASK_IS_REPLICATED and TASK_ORIGIN are routed through the replication and origin
			// rules in this class, not stored straight away. Both branches return the old value
			// boxed as an Integer, as base.put does.
			PropertyNames names = getPropertyNames();
			//
			// Handle the values that exist in the base item type but have different
			// meanings for the Task item type.
			//
			if (propertyName.Equals(names.TASK_IS_REPLICATED))
			{
				bool old = isReplicated();
				
				// The value is coerced by the property's own type first, so a Boolean, string or
				// number all turn into an Integer here. A value that cannot be coerced throws
				// before any state changes.
				java.lang.Integer new_replicated = (java.lang.Integer) getType().propertyForName(propertyName).coerce(value_Renamed);
				
				// Any non-zero value means replicated. setReplicated turns this into an origin
				// change, and that throws when the origin would become Microsoft Project.
				setReplicated(new_replicated.intValue() != 0?true:false);
				
				// The old replicated flag is returned as 1 or 0 to match the integer form of the
				// property.
				return new java.lang.Integer((old)?1:0);
			}
			else if (propertyName.Equals(names.TASK_ORIGIN))
			{
				int old_origin = getOrigin();
				
				// setOrigin gives no return value, so the old origin is read before it is
				// overwritten.
				java.lang.Integer new_origin = (java.lang.Integer) getType().propertyForName(propertyName).coerce(value_Renamed);
				
				setOrigin(new_origin.intValue());
				
				return new java.lang.Integer(old_origin);
			}
			else
			{
				//
				// Do things the old fashioned way for the rest of the properties.
				//
				return base.put(propertyName, value_Renamed);
			}
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE1635039C
		[JavaThrownExceptions("2;java/lang/ClassCastException;com/quavavio/starteam/NoSuchPropertyException;")]
		[JavaFlags(4)]
		protected internal override void  validateForPut(System.String propertyName, Property property)
		{
			// TASK_ORIGIN skips the base check, because setOrigin writes it through base.put and
			// applies its own rule about which origins are allowed.
			if (!(propertyName.Equals(getPropertyNames().TASK_ORIGIN)))
				base.validateForPut(propertyName, property);
		}
		//--------------------------------------------------------------------------
		//##ModelId=3DCE163503A6
		public virtual double getEstimatedHoursVariance()
		{
			return getDouble(getPropertyNames().TASK_ESTIMATED_HOURS_VARIANCE);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE163503B5
		public virtual int getEstimatedStartVariance()
		{
			return getInt(getPropertyNames().TASK_ESTIMATED_START_VARIANCE);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE163503C4
		public virtual int getEstimatedFinishVariance()
		{
			return getInt(getPropertyNames().TASK_ESTIMATED_FINISH_VARIANCE);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE163503D3
		public virtual int getParentID()
		{
			return getInt(getPropertyNames().TASK_PARENT_ID);
		}
		
		//--------------------------------------------------------------------------
		[JavaFlags(0)] //##ModelId=3DCE163503E2
		internal virtual void  setParentID(int id)
		{
			put(getPropertyNames().TASK_PARENT_ID, new java.lang.Integer(id));
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE163503F1
		public virtual double getDuration()
		{
			return getDouble(getPropertyNames().TASK_DURATION);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE163503F2
		public virtual void  setDuration(double Duration)
		{
			put(getPropertyNames().TASK_DURATION, new java.lang.Double(Duration));
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350402
		public virtual int getNumber()
		{
			return getInt(getPropertyNames().TASK_NUMBER);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350403
		public virtual int getNeedsAttention()
		{
			return getInt(getPropertyNames().TASK_NEEDS_ATTENTION);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350404
		public virtual void  setNeedsAttention(int NeedsAttention)
		{
			put(getPropertyNames().TASK_NEEDS_ATTENTION, new java.lang.Integer(NeedsAttention));
		}

		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350405
		public virtual int[] getPossibleNeedsAttention()
		{
			return getPossibleValues(getPropertyNames().TASK_NEEDS_ATTENTION);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350406
		public virtual System.String getNeedsAttentionDisplayName(int value)
		{
			return getEnumDisplayName(getPropertyNames().TASK_NEEDS_ATTENTION, value);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350411
		public override System.String getName()
		{
			return getString(getPropertyNames().TASK_NAME);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350412
		public virtual void  setName(System.String Name)
		{
			put(getPropertyNames().TASK_NAME, Name);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350413
		public virtual System.String getAttentionNotes()
		{
			return getString(getPropertyNames().TASK_ATTENTION_NOTES);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350414
		public virtual void  setAttentionNotes(System.String AttentionNotes)
		{
			put(getPropertyNames().TASK_ATTENTION_NOTES, AttentionNotes);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350420
		public virtual System.String getNotes()
		{
			return getString(getPropertyNames().TASK_NOTES);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350421
		public virtual void  setNotes(System.String Notes)
		{
			put(getPropertyNames().TASK_NOTES, Notes);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350422
		public virtual int getPercentComplete()
		{
			return getInt(getPropertyNames().TASK_PERCENT_COMPLETE);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350423
		public virtual void  setPercentComplete(int PercentComplete)
		{
			put(getPropertyNames().TASK_PERCENT_COMPLETE, new java.lang.Integer(PercentComplete));
		}

		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350430
		public virtual int getMilestone()
		{
			return getInt(getPropertyNames().TASK_MILESTONE);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350431
		public virtual void  setMilestone(int Milestone)
		{
			put(getPropertyNames().TASK_MILESTONE, new java.lang.Integer(Milestone));
		}

		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350432
		public virtual int[] getPossibleMilestone()
		{
			return getPossibleValues(getPropertyNames().TASK_MILESTONE);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350433
		public virtual System.String getMilestoneDisplayName(int value)
		{
			return getEnumDisplayName(getPropertyNames().TASK_MILESTONE, value);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350440
		public virtual int getTaskType()
		{
			return getInt(getPropertyNames().TASK_TYPE);
		}

		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350441
		public virtual int[] getPossibleTaskType()
		{
			return getPossibleValues(getPropertyNames().TASK_TYPE);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350442
		public virtual System.String getTaskTypeDisplayName(int value)
		{
			return getEnumDisplayName(getPropertyNames().TASK_TYPE, value);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350443
		public virtual int getPriority()
		{
			return getInt(getPropertyNames().TASK_PRIORITY);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350450
		public virtual void  setPriority(int Priority)
		{
			put(getPropertyNames().TASK_PRIORITY, new java.lang.Integer(Priority));
		}

		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350451
		public virtual int[] getPossiblePriority()
		{
			return getPossibleValues(getPropertyNames().TASK_PRIORITY);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350452
		public virtual System.String getPriorityDisplayName(int value)
		{
			return getEnumDisplayName(getPropertyNames().TASK_PRIORITY, value);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350453
		public virtual int getConstraintType()
		{
			return getInt(getPropertyNames().TASK_CONSTRAINT_TYPE);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350461
		public virtual int[] getPossibleConstraintType()
		{
			return getPossibleValues(getPropertyNames().TASK_CONSTRAINT_TYPE);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350462
		public virtual System.String getConstraintTypeDisplayName(int value)
		{
			return getEnumDisplayName(getPropertyNames().TASK_CONSTRAINT_TYPE, value);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350463
		public virtual com.quavavio.util.OLEDate getConstraintDate()
		{
			return getOLEDate(getPropertyNames().TASK_CONSTRAINT_DATE);
		}
		
		// Overridding Item.getOrigin()
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350470
		public virtual int getOrigin()
		{
			return getInt(getPropertyNames().TASK_ORIGIN);
		}
		
		// Overridding Item.getResponsibility()
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350471
		public virtual int getResponsibility()
		{
			return getInt(getPropertyNames().TASK_RESPONSIBILITY);
		}
		
		// Overridding Item.setResponsibility()
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350472
		public virtual void  setResponsibility(int userID)
		{
			put(getPropertyNames().TASK_RESPONSIBILITY, new java.lang.Integer(userID));
		}
		
		// Overridding Item.getGUID()
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350473
		public virtual System.String getGUID()
		{
			return getString(getPropertyNames().TASK_GUID);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350480
		public virtual double getEstimatedHours()
		{
			return getDouble(getPropertyNames().TASK_ESTIMATED_HOURS);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350481
		public virtual int getUniqueID()
		{
			return getInt(getPropertyNames().TASK_UNIQUE_ID);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350482
		public virtual com.quavavio.util.OLEDate getEstimatedStart()
		{
			return getOLEDate(getPropertyNames().TASK_ESTIMATED_START);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350483
		public virtual void  setEstimatedStart(com.quavavio.util.OLEDate EstimatedStart)
		{
			put(getPropertyNames().TASK_ESTIMATED_START, EstimatedStart);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350490
		public virtual System.String getWBSCode()
		{
			return getString(getPropertyNames().TASK_WBS_CODE);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350491
		public virtual com.quavavio.util.OLEDate getEstimatedFinish()
		{
			return getOLEDate(getPropertyNames().TASK_ESTIMATED_FINISH);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350492
		public virtual void  setEstimatedFinish(com.quavavio.util.OLEDate EstimatedFinish)
		{
			put(getPropertyNames().TASK_ESTIMATED_FINISH, EstimatedFinish);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350493
		public virtual System.String getMSProjectFileName()
		{
			return getString(getPropertyNames().TASK_MSPROJECT_FILENAME);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE163504A1
		public virtual double getActualHours()
		{
			return getDouble(getPropertyNames().TASK_ACTUAL_HOURS);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE163504A2
		public virtual com.quavavio.util.OLEDate getMSProjectLastUpdate()
		{
			return getOLEDate(getPropertyNames().TASK_MSPROJECT_LAST_UPDATE);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE163504B2
		public virtual com.quavavio.util.OLEDate getActualStart()
		{
			return getOLEDate(getPropertyNames().TASK_ACTUAL_START);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE163504C0
		public virtual com.quavavio.util.OLEDate getActualFinish()
		{
			return getOLEDate(getPropertyNames().TASK_ACTUAL_FINISH);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE163504E0
		public virtual int getResourceCount()
		{
			return getInt(getPropertyNames().TASK_RESOURCE_COUNT);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE163504F0
		public virtual int[] getResources()
		{
			return getIntArray(getPropertyNames().TASK_RESOURCE_COUNT, getPropertyNames().TASK_RESOURCE_IDS);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE163504FF
		public virtual int getChildrenCount()
		{
			// A disembodied item has no server state to count against, so the check runs first,
			// before either branch below.
			verifyNotDisembodied();
			
			//
			// If dataManager.getRevisionLevel() >= 74 then task childrenCount does not work.
			//
			if (getServer().getRevisionLevel() >= 74)
			{
				int myID = getObjectID();
				
				// An object id of -1 marks an item that was never checked in. No stored task can
				// point at it, so the answer is 0 and no folder scan is made.
				if (myID == - 1)
				{
					return 0;
				}
				
				int childCount = 0;
				
				//
				// Walk the view to determine childrenCount.
				//
				Folder parentFolder = getParentFolder();
				System.String typeTask = getTypeNames().TASK;
				
				// Only tasks in this task's own folder are counted, so children that sit in
				// another folder are not included.
				foreach (Task tempTask in parentFolder.getItems(typeTask))
				{
					int parentID = tempTask.getParentID();
					if (parentID == myID)
					{
						childCount++;
					}
				}
				return childCount;
			}
			else
			{
				return getInt(getPropertyNames().TASK_CHILDREN_COUNT);
			}
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350505
		public virtual int getWorkRecordCount()
		{
			return getInt(getPropertyNames().TASK_WORKRECORD_COUNT);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE1635050F
		public virtual System.String[] getResourceNames()
		{
			// grab the people in the responsibility and responsible array
			int[] iUserIDs = getResources();
			
			// instantiate the string that will hold them
			System.String[] retValue = new System.String[iUserIDs.Length];
			
			// now for each id in iIDs lets grab its appropriate name from the array of users found
			// in the project administration and replace the string accordingly.
			User[] aUsers = ((Server) getServer()).getUsers();
			// Every resource id is matched against the full user list, costing resources × users
			// comparisons. An id with no matching user leaves its slot null, so the array always
			// has the same length as getResources.
			for (int i = 0; i < iUserIDs.Length; i++)
			{
				for (int j = 0; j < aUsers.Length; j++)
				{
					if (aUsers[j].getID() == iUserIDs[i])
					{
						retValue[i] = aUsers[j].getName();
						break;
					}
				}
			}
			return retValue;
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE1635051F
		public virtual int getIsMyTask()
		{
			// From revision 72 on, the answer is worked out locally by checking whether the
			// session user is one of the task's resources. The stored TASK_IS_MY_TASK value is
			// used only below that revision.
			if (getServer().getRevisionLevel() >= 72)
			{
				int[] res = getResources();
				int userID = getServer().getSession().getUserID();
				
				for (int i = 0; i < res.Length; i++)
				{
					if (res[i] == userID)
					{
						return getServer().getPropertyEnums().TASK_IS_MY_TASK_YES;
					}
				}
				return getServer().getPropertyEnums().TASK_IS_MY_TASK_NO;
			}
			else
			{
				return getInt(getPropertyNames().TASK_IS_MY_TASK);
			}
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350520
		public virtual int[] getPossibleIsMyTask()
		{
			return getPossibleValues(getPropertyNames().TASK_IS_MY_TASK);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350521
		public virtual System.String getIsMyTaskDisplayName(int value)
		{
			return getEnumDisplayName(getPropertyNames().TASK_IS_MY_TASK, value);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350522
		public virtual void  setOrigin(int origin)
		{
			PropertyNames names = getPropertyNames();
			
			System.String originPropertyName = names.TASK_ORIGIN;
			java.lang.Integer newOrigin = new java.lang.Integer(origin);
			System.String guidPropertyName = names.TASK_GUID;
			// The display name is looked up before the branch because only the error message needs
			// it.
			System.String originNewDisplayName = getOriginDisplayName(origin);
			
			// SBD00899556 In the Task::setOrigin() method, we don't need to have a dependency on the MS Project
			// Integration (MPX.dll) to create a replicated item. We just need to make sure that we're NOT passing
			// "Microsoft Project" to the native ::SetPropertyAsLong() in ItemBridge.
			if (origin != getServer().getPropertyEnums().TASK_ORIGIN_MSPROJECT)
			{
				base.put(originPropertyName, newOrigin);
				
				//
				// SBD00494110
				// If we're switching away from being a replicated item we need to
				// clear any replication information we currently have.
				// Clearing the guidPropertyName alone is sufficient to invalidate
				// any replicated information we have in an item.
				//
				base.put(guidPropertyName, "");
			}
			else
			{
				System.Object[] messageArgs = new System.Object[]{originPropertyName, originNewDisplayName, guidPropertyName};
				
				System.String message = Res.formatKey(ResIDs.MSPROJECT_ORIGIN_FMT, messageArgs);
				
				// The message names the origin property, the refused origin and the GUID property,
				// so the caller can see which properties take part.
				throw new java.lang.IllegalArgumentException(message);
			}
		}

		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350523
		public virtual int[] getPossibleOrigin()
		{
			return getPossibleValues(getPropertyNames().TASK_ORIGIN);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350524
		public virtual System.String getOriginDisplayName(int value)
		{
			return getEnumDisplayName(getPropertyNames().TASK_ORIGIN, value);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350525
		public virtual int getStatus()
		{
			return getInt(getPropertyNames().TASK_STATUS);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350530
		public virtual void  setStatus(int Status)
		{
			put(getPropertyNames().TASK_STATUS, new java.lang.Integer(Status));
		}

		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350531
		public virtual int[] getPossibleStatus()
		{
			return getPossibleValues(getPropertyNames().TASK_STATUS);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350532
		public virtual System.String getStatusDisplayName(int value)
		{
			return getEnumDisplayName(getPropertyNames().TASK_STATUS, value);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350534
		public virtual com.quavavio.util.OLEDate getDependencyLastUpdate()
		{
			return getOLEDate(getPropertyNames().TASK_WORK_DEPENDENCY_LAST_UPDATE);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350540
		public virtual WorkRecord[] getWorkRecords()
		{
			// pre-cache some things for later
			if (!isNew())
			{
				get(getPropertyNames().OBJECT_ID);
				get(getPropertyNames().MODIFIED_TIME);
			}
			
			// A new item has no work records on the server, so no query is run for it. The cache
			// flag stays false so that after check-in the first call still fetches them.
			if (!m_cachedWorkRecords && !isNew())
			{
				Query query = Query.newQueryContainedBy(getTypeNames().WORKRECORD, this);
				// The server result takes the place of m_records. Records added before the first
				// fetch and not yet saved are kept and appended to the fetched list.
				java.util.Vector fetched = ((Server) getServer()).getItems(query);
				for (int i = 0; i < m_records.size(); i++)
					if (m_newRecords.contains(m_records.elementAt(i)))
						fetched.addElement(m_records.elementAt(i));
				m_records = fetched;
				
				// Note that we should only do this if query gets run and we retrieve new values.
				m_cachedWorkRecords = true;
			}
			
			// create a new vector to return as an array
			WorkRecord[] ary = new WorkRecord[m_records.size()];
			// The caller gets a copy, so changing the array does not touch the pending lists.
			m_records.copyInto(ary);
			return ary;
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE1635054E
		public virtual void  addWorkRecord(WorkRecord record)
		{
			// The record is tracked both in the visible list and as a pending insert. update()
			// clears only the pending list.
			m_records.addElement(record);
			m_newRecords.addElement(record);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE1635054F
		public virtual void  removeWorkRecord(WorkRecord record)
		{
			if (record == null)
				com.quavavio.util.Assert.nullArgument("WorkRecord");
			// Only a record that is currently in the list can be removed. Otherwise an exception
			// is thrown and nothing is queued for deletion.
			if (!m_records.removeElement(record))
				throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.TASK_REMOVEWORKRECORD));
			
			m_deletedRecords.addElement(record);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350550
		public virtual TaskDependency[] getPredecessorLinks()
		{
			if (!m_cachedDependencyLinks)
				fetchDependencies();
			
			TaskDependency[] ary = new TaskDependency[m_predecessorLinks.size()];
			m_predecessorLinks.copyInto(ary);
			return ary;
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350558
		public virtual void  addPredecessorLink(int predecessorID, int lagTime, int depType)
		{
			// The new link names this task as its successor. For an item that is not yet saved
			// this id may be unset, so it is read straight from the property.
			int myID = getInt(getPropertyNames().OBJECT_ID);
			Type taskDependencyType = getServer().typeForName(getTypeNames().TASKDEPENDENCY);
			TaskDependency newDep = new TaskDependency(predecessorID, myID, lagTime, depType, taskDependencyType);
			// Adding a link does not load the server links first. If it is called before
			// getPredecessorLinks, the later fetch adds the server links alongside it.
			m_predecessorLinks.addElement(newDep);
			m_newPredecessorLinks.addElement(newDep);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE1635055F
		public virtual void  removeDependency(TaskDependency dependency)
		{
			if (dependency == null)
				com.quavavio.util.Assert.nullArgument("TaskDependency");
			// Removal looks in both link lists, but the removed link is always queued into
			// m_deletedPredecessorLinks, even when it came from the successor list.
			if (!(m_predecessorLinks.removeElement(dependency) || m_successorLinks.removeElement(dependency)))
				throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.TASK_REMOVEDEPENDENCY));
			
			m_deletedPredecessorLinks.addElement(dependency);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350567
		public virtual TaskDependency[] getSuccessorLinks()
		{
			if (!m_cachedDependencyLinks)
				fetchDependencies();
			
			TaskDependency[] ary = new TaskDependency[m_successorLinks.size()];
			m_successorLinks.copyInto(ary);
			return ary;
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE1635056E
		public virtual void  addResource(int userID)
		{
			addToIntArray(getPropertyNames().TASK_RESOURCE_COUNT, getPropertyNames().TASK_RESOURCE_IDS, userID);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE1635056F
		public virtual void  removeResource(int userID)
		{
			removeFromIntArray(getPropertyNames().TASK_RESOURCE_COUNT, getPropertyNames().TASK_RESOURCE_IDS, userID);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16350577
		public override void  update()
		{
			// pre-cache some things for later
			if (!isNew())
			{
				get(getPropertyNames().OBJECT_ID);
				get(getPropertyNames().MODIFIED_TIME);
			}
			
			// The pending lists are reset only after base.update returns. If it throws, the queued
			// inserts and deletes are kept for another attempt.
			base.update();
			
			// Create the collections to hold our add/delete transactions.
			m_newRecords = new java.util.Vector();
			m_deletedRecords = new java.util.Vector();
			
			m_newPredecessorLinks = new java.util.Vector();
			m_deletedPredecessorLinks = new java.util.Vector();
		}
		
		//--------------------------------------------------------------------------
		[JavaFlags(0)] //##ModelId=3DCE16350586
		internal virtual WorkRecord[] getNewWorkRecords()
		{
			WorkRecord[] ary = new WorkRecord[m_newRecords.size()];
			m_newRecords.copyInto(ary);
			return ary;
		}
		
		//--------------------------------------------------------------------------
		[JavaFlags(0)] //##ModelId=3DCE1635058F
		internal virtual WorkRecord[] getModifiedWorkRecords()
		{
			// first, count
			java.util.Vector v = new java.util.Vector();
			
			// create a list of all modified records
			for (int i = 0; i < m_records.size(); i++)
			{
				WorkRecord tempRecord = (WorkRecord)m_records.elementAt(i);
				// A new record that has also been edited is reported only as new, so it is not
				// sent twice.
				if (tempRecord.isDirty() && !(m_newRecords.contains(tempRecord)))
					v.addElement(tempRecord);
			}
			// create an array and copy the vector to it
			WorkRecord[] ary = new WorkRecord[v.size()];
			v.copyInto(ary);
			return ary;
		}
		
		//--------------------------------------------------------------------------
		[JavaFlags(0)] //##ModelId=3DCE16350590
		internal virtual WorkRecord[] getDeletedWorkRecords()
		{
			WorkRecord[] ary = new WorkRecord[m_deletedRecords.size()];
			m_deletedRecords.copyInto(ary);
			return ary;
		}
		
		//--------------------------------------------------------------------------
		[JavaFlags(0)] //##ModelId=3DCE1635059F
		internal virtual bool hasDirtyWorkRecords()
		{
			// A single record in any of the three lists makes the task dirty.
			return (getNewWorkRecords().Length > 0 || getDeletedWorkRecords().Length > 0 || getModifiedWorkRecords().Length > 0)?true:false;
		}

		//--------------------------------------------------------------------------
		[JavaFlags(0)] //##ModelId=3DCE163505B0
		internal virtual TaskDependency[] getNewPredecessorLinks()
		{
			TaskDependency[] ary = new TaskDependency[m_newPredecessorLinks.size()];
			m_newPredecessorLinks.copyInto(ary);
			return ary;
		}
		
		//--------------------------------------------------------------------------
		[JavaFlags(0)] //##ModelId=3DCE163505B1
		internal virtual TaskDependency[] getModifiedDependencies()
		{
			// first, count
			java.util.Vector v = new java.util.Vector();
			
			// create a list of all modified records
			for (int i = 0; i < m_predecessorLinks.size(); i++)
			{
				// Unlike work records, links have no separate new-item check, so a new link that
				// is dirty can appear both here and in getNewPredecessorLinks.
				TaskDependency tempLink = (TaskDependency)m_predecessorLinks.elementAt(i);
				if (tempLink.isDirty())
					v.addElement(tempLink);
			}
			
			// create a list of all modified records
			for (int i = 0; i < m_successorLinks.size(); i++)
			{
				TaskDependency tempLink = (TaskDependency)m_successorLinks.elementAt(i);
				if (tempLink.isDirty())
					v.addElement(tempLink);
			}
			
			// create an array and copy the vector to it
			TaskDependency[] ary = new TaskDependency[v.size()];
			v.copyInto(ary);
			return ary;
		}
		
		//--------------------------------------------------------------------------
		[JavaFlags(0)] //##ModelId=3DCE163505B2
		internal virtual TaskDependency[] getDeletedPredecessorLinks()
		{
			TaskDependency[] ary = new TaskDependency[m_deletedPredecessorLinks.size()];
			m_deletedPredecessorLinks.copyInto(ary);
			return ary;
		}
		
		//--------------------------------------------------------------------------
		[JavaFlags(0)] //##ModelId=3DCE163505BF
		internal virtual bool hasDirtyDependencies()
		{
			return (getNewPredecessorLinks().Length > 0 || getDeletedPredecessorLinks().Length > 0 || getModifiedDependencies().Length > 0)?true:false;
		}

		//--------------------------------------------------------------------------
		//##ModelId=3DCE163505EF
		private void  fetchDependencies()
		{
			// if this item is not new
			if (!isNew())
			{
				Query query = Query.newQueryContainedBy(getTypeNames().TASKDEPENDENCY, this);
				java.util.Vector temp = ((Server) getServer()).getItems(query);
				int myID = getInt(getPropertyNames().OBJECT_ID);
				java.util.Enumeration enum_Renamed = temp.elements();
				while (enum_Renamed.hasMoreElements())
				{
					TaskDependency dep = (TaskDependency) enum_Renamed.nextElement();
					// A link whose task id is this task goes in the predecessor list, and every
					// other returned link is taken as a successor. If the item is new, nothing is
					// fetched but the flag is still set, so no fetch happens later.
					if (dep.getTaskID() == myID)
					{
						m_predecessorLinks.addElement(dep);
					}
					else
					{
						m_successorLinks.addElement(dep);
					}
				}
			}
			m_cachedDependencyLinks = true;
		}
		
		/// <summary> Discards all changes in this item since the last update operation.
		///
		/// </summary>
		//--------------------------------------------------------------------------
		//##ModelId=3DCE163505F0
		public override void  discard()
		{
			// Local lists and cache flags go back to the constructor state, so the next access
			// fetches from the server again. This runs before base.discard.
			m_records = new java.util.Vector();
			m_newRecords = new java.util.Vector();
			m_deletedRecords = new java.util.Vector();
			m_predecessorLinks = new java.util.Vector();
			m_successorLinks = new java.util.Vector();
			m_newPredecessorLinks = new java.util.Vector();
			m_deletedPredecessorLinks = new java.util.Vector();
			m_cachedDependencyLinks = false;
			m_cachedWorkRecords = false;
			
			base.discard();
		}
		
		/// <summary> Indicates whether this item is considered 'dirty', meaning that it has been put locally
		/// and not yet updated with the server.
		///
		/// </summary>
		//--------------------------------------------------------------------------
		//##ModelId=3DCE163505F1
		public override bool isDirty()
		{
			// Pending work-record or dependency changes make the task dirty even when no property
			// has changed. This calls into the lists, and the dependency check can run their
			// isDirty methods.
			return (base.isDirty() || hasDirtyWorkRecords() || hasDirtyDependencies())?true:false;
		}

        /// <summary>
        /// Indicates whether this item will be shared with Microsoft Project.
        /// </summary>
        //--------------------------------------------------------------------------
        //##ModelId=3DCE163505FF
        public virtual bool isReplicated()
        {
            // Replication is not stored as its own flag. It is simply whether the origin equals
            // the Microsoft Project origin.
            return getOrigin() == getServer().getPropertyEnums().TASK_ORIGIN_MSPROJECT;
        }

        /// <summary>
        /// Sets whether this item will be shared with Microsoft Project.
        /// </summary>
        //--------------------------------------------------------------------------
        //##ModelId=3DCE16350609
        public virtual void setReplicated(bool replicated)
        {
            // Setting this to true goes through setOrigin, so it always throws. Setting it to
            // false makes the origin StarTeam and clears the GUID.
            setOrigin(
                replicated ?
                getServer().getPropertyEnums().TASK_ORIGIN_MSPROJECT :
                getServer().getPropertyEnums().TASK_ORIGIN_STARTEAM) ;
        }
        	
		private void initializeCollections()
		{
			m_records = new java.util.Vector();
			m_newRecords = new java.util.Vector();
			m_deletedRecords = new java.util.Vector();
			m_predecessorLinks = new java.util.Vector();
			m_successorLinks = new java.util.Vector();
			m_newPredecessorLinks = new java.util.Vector();
			m_deletedPredecessorLinks = new java.util.Vector();
			// The cache flags start false so that work records and links are loaded lazily from
			// the server on first read.
			m_cachedWorkRecords = false;
			m_cachedDependencyLinks = false;
		}
	}
}
