/*
 * Keeps idle EcoSpace instances in one stack per EcoSpace type inside a Hashtable, and every
 * access locks that table. GetEcoSpace pops instances until it finds one still younger than
 * m_MaxAge. ReturnEcoSpace pushes an instance back while there is room and deactivates it
 * otherwise.
 */
using System;
using System.Collections;
using Eco.Handles;
using Eco.Globalization;

namespace Eco.Web
{
	internal partial class EcoSpacePool
	{
		readonly Hashtable m_Hashtable;
		readonly int m_MaxPool;
		readonly TimeSpan m_MaxAge;


		/// <summary>
		/// Finds the stack for a type, or creates and stores an empty one on first use; both
		/// callers here already hold the lock on m_Hashtable.
		/// </summary>
		private Stack EnsuredStackForType(Type ecoSpaceType)
		{
			Stack stack = (Stack)m_Hashtable[ecoSpaceType];
			
			if (stack == null)
			{
				stack = new Stack();
				m_Hashtable[ecoSpaceType] = stack;
			}

			return stack;
		}
		public EcoSpace GetEcoSpace(Type ecoSpaceType)
		{
			EcoSpace ecoSpace = null;

			ArrayList list = new ArrayList();
			
			lock (m_Hashtable)
			{
				Stack stack = EnsuredStackForType(ecoSpaceType);

				while (ecoSpace == null && stack.Count > 0)
				{
					EcoSpace nextEcoSpace = (EcoSpace)stack.Pop();
					// An instance created 20 minutes ago with a 30-minute max age is reused; one
					// created 40 minutes ago is set aside for deactivation.
					if (nextEcoSpace.CreateTime.Add(m_MaxAge) > DateTime.Now)
					{
						ecoSpace = nextEcoSpace;
					}
					else
					{
						list.Add(nextEcoSpace);
					}
				}
			}

			// Expired instances are deactivated after the lock is released, so this work does not
			// hold up other threads using the pool.
			foreach (EcoSpace deactivatedEcoSpace in list)
			{
				deactivatedEcoSpace.Active = false;
			}

			return ecoSpace;
		}
		public void ReturnEcoSpace(EcoSpace ecoSpace)
		{
			Stack stack;
			lock (m_Hashtable)
			{
				stack = EnsuredStackForType(ecoSpace.GetType());

				// When the stack already holds m_MaxPool entries, ecoSpace stays non-null and is
				// deactivated below instead of pooled.
				if (stack.Count < m_MaxPool)
				{
					if (stack.Contains(ecoSpace))
					{
						throw new ArgumentException(ResManager.GetString(this, "sEcoSpaceAlreadyInPool"));
					}

					stack.Push(ecoSpace);
					// Clearing the local marks the instance as pooled, so the check after the lock
					// skips deactivation.
					ecoSpace = null;
				}
			}

			if (ecoSpace != null)
			{
				ecoSpace.Active = false;
			}
		}
		public void RemoveAndDeactiveateAll()
		{
			lock (m_Hashtable)
			{
				foreach (Stack stack in m_Hashtable.Values)
					while (stack.Count > 0)
						((EcoSpace)stack.Pop()).Active = false;
			}
		}
	}
}
