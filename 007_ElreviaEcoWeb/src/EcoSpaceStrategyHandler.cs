/*
 * Gives web requests an EcoSpace and takes it back, choosing between session storage and the
 * shared pool by SessionStateMode. In Always and IfDirty modes GetEcoSpace first reuses the
 * instance stored in the session under the type's full name. Otherwise CreateEcoSpace takes one
 * from the pool when pooling is enabled, or else instantiates the type. ReturnEcoSpace either
 * keeps the instance in the session or clears the session entry and passes it to DoneWithEcoSpace,
 * which pools it or deactivates it.
 */
using System;
using System.Web;
using Eco.Handles;
using Eco.Services;
using Eco.Globalization;
using System.Web.SessionState;

namespace Eco.Web
{
	public class EcoSpaceStrategyHandler
	{
		/// <summary>
		/// Never stores nothing in the session, Always stores every returned instance, and IfDirty
		/// stores only instances that still have dirty objects.
		/// </summary>
		public enum SessionStateMode
		{
			Always,
			IfDirty,
			Never
		}
		private readonly SessionStateMode m_UseSessionState;
		private readonly Type m_EcoSpaceType;
		private string m_SessionStateKey;


		public EcoSpaceStrategyHandler(SessionStateMode useSessionState, Type ecoSpaceType)
		{
			m_UseSessionState = useSessionState;
			m_EcoSpaceType = ecoSpaceType;
			m_SessionStateKey = ecoSpaceType.FullName; // One key for each unique ecospace type
		}

		private EcoSpace GetSessionStateEcoSpace()
		{
			object obj = null;

			HttpSessionState session = HttpContext.Current.Session;

			if (session != null)
			{
				obj = session[m_SessionStateKey];
			}

			// A session value of another type under this key raises an error instead of being
			// ignored; a missing session or entry gives null.
			if (obj != null && !m_EcoSpaceType.IsInstanceOfType(obj))
			{
				throw new Exception(ResManager.GetString(this, "sSessionStateContainsValueOfWrongType"));
			}

			return obj as EcoSpace;
		}

		private void EnsureEcospaceInSessionState(EcoSpace ecoSpace)
		{
			HttpSessionState session = HttpContext.Current.Session;

			if (session == null)
			{
				throw new Exception(ResManager.GetString(this, "sNoSession"));
			}

			EcoSpace sessionStateES = GetSessionStateEcoSpace();
			if (sessionStateES == null)
			{
				HttpContext.Current.Session[m_SessionStateKey] = ecoSpace;
			} 
				// ecospace in session state can be null if internal variable is set in another place,
				// say in the constructor for the page class object, then GetEcoSpace would return null
				// if session is new
			else if (sessionStateES != ecoSpace)
			{
				// The session holds one instance per type key, so finding a different instance
				// already stored there is an error, not a replacement.
				throw new Exception(ResManager.GetString(this, "sSessionStateContainsDifferentEcoSpace"));
			}
		}

		private void DoneWithEcoSpace(EcoSpace ecoSpace)
		{
			// Only active instances without dirty objects go back to the pool, so pooled instances
			// carry no unsaved changes; all others are deactivated.
			if (IsPooled && ecoSpace.Active && !IsDirty(ecoSpace))
			{
				PoolHandler.GetPool().ReturnEcoSpace(ecoSpace);
			}
			else
			{
				ecoSpace.Active = false;
			}
		}

		private void SessionDoneWithEcoSpace(EcoSpace ecoSpace)
		{
			DoneWithEcoSpace(ecoSpace);
			HttpSessionState session = HttpContext.Current.Session;
			if (session != null)
			{
				// Clearing the key makes the next GetEcoSpace create or fetch a fresh instance
				// instead of reusing this one.
				session[m_SessionStateKey] = null;
			}
		}

		private bool IsPooled
		{
			get { return PoolHandler.Enabled; }
		}

		private static bool IsDirty(EcoSpace ecoSpace)
		{
			IDirtyListService listener = ecoSpace.GetEcoService(typeof(IDirtyListService)) as IDirtyListService;
			return listener.HasDirtyObjects();
		}

		private EcoSpace CreateEcoSpace() 
		{
			EcoSpace ecoSpace = null;
			if (IsPooled)
			{
				ecoSpace = PoolHandler.GetPool().GetEcoSpace(m_EcoSpaceType);
			}

			if (ecoSpace != null)
			{
				IPersistenceService persistenceService = (IPersistenceService)ecoSpace.GetEcoService(typeof(IPersistenceService));
				// A pooled instance may hold data loaded by an earlier request, so it is refreshed
				// when the persistence service supports sync; new instances skip this.
				if (persistenceService != null && persistenceService.SupportsSync)
				{
					//Refresh the pooled ecospaces
					persistenceService.Refresh(false);
				}
			} 
			else 
			{
				ecoSpace = (EcoSpace)Activator.CreateInstance(m_EcoSpaceType);
			}

			ecoSpace.Active = true;
			return ecoSpace;
		}

		public void ClearSessionState()
		{
			EcoSpace sessionStateES = GetSessionStateEcoSpace();
			if (sessionStateES != null)
			{
				SessionDoneWithEcoSpace(sessionStateES);
			}
		}

		public EcoSpace GetEcoSpace()
		{
			EcoSpace ecoSpace = null;
			switch (m_UseSessionState)
			{
				case SessionStateMode.Never:
					ecoSpace = CreateEcoSpace();
					break;
				case SessionStateMode.Always:
				case SessionStateMode.IfDirty:
					ecoSpace = GetSessionStateEcoSpace();
					if (ecoSpace == null)
					{
						ecoSpace = CreateEcoSpace();
					}
					break;
			}

			// Also activates an instance taken back out of session state.
			ecoSpace.Active = true;
			return ecoSpace;
		}

		/// <summary>
		/// A way to use PoolHandler directly, without session state. 
		/// </summary>
		public EcoSpace GetSessionFreeEcoSpace()
		{
			return CreateEcoSpace();
		}
		/// <summary>
		/// A way to use PoolHandler directly, without session state. 
		/// </summary>
		public void ReturnSessionFreeEcoSpace(EcoSpace ecoSpace)
		{
			DoneWithEcoSpace(ecoSpace);
		}

		public void ReturnEcoSpace(EcoSpace ecoSpace)
		{
			switch (m_UseSessionState)
			{
				case SessionStateMode.Never:
					// Besides pooling or deactivating the instance, this clears any entry stored
					// under this key in the session.
					SessionDoneWithEcoSpace(ecoSpace);
					break;
				case SessionStateMode.Always:
					EnsureEcospaceInSessionState(ecoSpace);
					break;
				case SessionStateMode.IfDirty:
					// An instance with unsaved changes stays in the session for the next request;
					// a clean one is removed from the session and pooled or deactivated.
					if (IsDirty(ecoSpace))
					{
						EnsureEcospaceInSessionState(ecoSpace);
					}
					else
					{
						SessionDoneWithEcoSpace(ecoSpace);
					}
					break;
			}
		}
	}
}
