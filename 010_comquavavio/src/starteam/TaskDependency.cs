using System;

namespace com.quavavio.starteam
{
	
	/// <summary>
	/// A task dependency record: successor task, predecessor, lag time and dependency type, with
	/// its own dirty flag.
	/// </summary>
	public class TaskDependency:SimpleTypedResource
	{
		
		//UPGRADE_NOTE: The access level of the following method was changed from 'default(package)' to 'internal'. "ms3190"
		internal TaskDependency(int predecessorID, int successorID, int lag, int depType, Type type):base(type)
		{
			// The initial values are cached without marking the record dirty, so a freshly built
			// dependency reads as clean.
			m_isDirty = false;
			
			PropertyNames pnames = type.getServer().getPropertyNames();
			// The task ID stores the successor, so getID and getTaskID return the successor task.
			cacheValue(pnames.TASKDEPENDENCY_TASK_ID, new java.lang.Integer(successorID));
			cacheValue(pnames.TASKDEPENDENCY_PREDECESSOR_ID, new java.lang.Integer(predecessorID));
			cacheValue(pnames.TASKDEPENDENCY_LAG_TIME, new java.lang.Integer(lag));
			cacheValue(pnames.TASKDEPENDENCY_TYPE, new java.lang.Integer(depType));
		}
		
		public virtual int getTaskID()
		{
			return getInt(getPropertyNames().TASKDEPENDENCY_TASK_ID);
		}
		
		/// <summary>
		/// Return the task ID. This method overrides the method in
		/// com.quavavio.starteam.SimpleTypedResource for backwards compatibilty.
		/// </summary>
		public override int getID()
		{
			return getTaskID();
		}
		
		public virtual int getPredecessorID()
		{
			return getInt(getPropertyNames().TASKDEPENDENCY_PREDECESSOR_ID);
		}
		
		public virtual int getLagTime()
		{
			return getInt(getPropertyNames().TASKDEPENDENCY_LAG_TIME);
		}
		
		public virtual void  setLagTime(int lagTime)
		{
			put(getPropertyNames().TASKDEPENDENCY_LAG_TIME, new java.lang.Integer(lagTime));
		}
		
		public virtual int getPredecessorType()
		{
			return getInt(getPropertyNames().TASKDEPENDENCY_TYPE);
		}
		
		public virtual void  setPredecessorType(int Type)
		{
			put(getPropertyNames().TASKDEPENDENCY_TYPE, new java.lang.Integer(Type));
		}
		
		public virtual int[] getPossiblePredecessorType()
		{
			return getPossibleValues(getPropertyNames().TASKDEPENDENCY_TYPE);
		}
		
		public virtual System.String getPredecessorTypeDisplayName(int value_Renamed)
		{
			return getEnumDisplayName(getPropertyNames().TASKDEPENDENCY_TYPE, value_Renamed);
		}
		
		/// <exception cref="NoSuchPropertyException">if the given property does not exist
		/// </exception>
		/// <seealso cref="get(String)">
		/// </seealso>
		public override System.Object put(System.String propertyName, System.Object value_Renamed)
		{
			System.Object o = base.put(propertyName, value_Renamed);
			// Every public put marks the record dirty, even when the value does not change.
			m_isDirty = true;
			return o;
		}
		
		public virtual bool isDirty()
		{
			return m_isDirty;
		}
		
		//UPGRADE_NOTE: The access level of the following method was changed from 'default(package)' to 'internal'. "ms3190"
		internal virtual void  markClean()
		{
			// Resets only the flag; stored values are kept.
			m_isDirty = false;
		}
		
		//UPGRADE_NOTE: The access level of the following method was changed from 'default(package)' to 'internal'. "ms3190"
		internal override void  cacheValue(System.String propertyName, System.Object value_Renamed)
		{
			// Calls the base put directly so cached values do not set the dirty flag.
			base.put(propertyName, value_Renamed);
		}

		private bool m_isDirty;
	}
}
