/*
 * Sits in front of another MPXEventDispatcher and holds back project-creation events until the
 * matching view-creation event has arrived and the project carries a default view ID. At that
 * point the project event is forwarded first and the view event second. Every other event goes
 * straight to m_prev. Pending pairs live in m_sequences, and each access to that list holds a lock
 * on it. Modify events for a held project are merged into the held New event, so it picks up
 * properties that arrive later.
 */
namespace com.quavavio.starteam
{
	using java.util;

	
	[com.ms.vjsharp.cor.JavaFlags(0x20)]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavavio/starteam/MPXEventDispatcher;")]
	internal class MPXNewProjectEventFilter:MPXEventDispatcher
	{
		[com.ms.vjsharp.cor.JavaFlags(0x12)]
		private System.String TYPENAME_PROJECT;
		[com.ms.vjsharp.cor.JavaFlags(0x12)]
		private System.String TYPENAME_VIEW;
		[com.ms.vjsharp.cor.JavaFlags(0x12)]
		private System.String PROPNAME_PROJECTID;
		[com.ms.vjsharp.cor.JavaFlags(0x12)]
		private System.String PROPNAME_VIEWID;
		private Server_CacheManager m_mgr;
		private MPXEventDispatcher m_prev;
		private Vector m_sequences;

		/// <summary>
		/// The type and property names are resolved once from the cache manager. PROPNAME_PROJECTID
		/// is the view's project ID property, and PROPNAME_VIEWID is the project's default view ID
		/// property.
		/// </summary>
		public MPXNewProjectEventFilter(Server_CacheManager mgr, MPXEventDispatcher dispatcher)
		{
			InitBlock();
			m_prev = dispatcher;
			m_mgr = mgr;

			TypeNames types = mgr.getTypeNames();
			PropertyNames props = mgr.getPropertyNames();

			TYPENAME_PROJECT = types.PROJECT;
			TYPENAME_VIEW = types.VIEW;
			PROPNAME_PROJECTID = props.VIEW_PROJECT_ID;
			PROPNAME_VIEWID = props.PROJECT_DEFAULT_VIEW_ID;
		}

		/// <summary>
		/// Only MPXObjectEvents whose class ID maps to the project or view type name are examined
		/// further; all others pass through unchanged.
		/// </summary>
		public virtual void dispatchMPXEvent(MPXEvent event_Renamed)
		{
			if (event_Renamed is MPXObjectEvent)
			{
				MPXObjectEvent oevent = (MPXObjectEvent) event_Renamed;
				System.String type = m_mgr.toTypeName(oevent.getClassID());
				if (TYPENAME_PROJECT.Equals(type))
				{
					handleMPXProjectEvent(oevent);
				}
				else if (TYPENAME_VIEW.Equals(type))
				{
					handleMPXViewEvent(oevent);
				}
				else
				{
					m_prev.dispatchMPXEvent(event_Renamed);
				}
			}
			else
			{
				m_prev.dispatchMPXEvent(event_Renamed);
			}
		}

		/// <summary>
		/// A New event always opens a sequence. A Modify event is absorbed only when its project is
		/// still pending; otherwise it passes through.
		/// </summary>
		private void  handleMPXProjectEvent(MPXObjectEvent event_Renamed)
		{
			System.String verb = event_Renamed.getEventVerb();
			if (verb.Equals("New"))
			{
				EventSequence S = newEventSequence();
				S.m_createProjectEvent = event_Renamed;
				checkSequence(S);
			}
			else if (verb.Equals("Modify"))
			{
				int objid = event_Renamed.getObjectID();
				EventSequence S = findEventSequence(objid);
				// The incoming properties are merged into the held New event, which must be an
				// MPXPropertiesEvent, and then the sequence is checked again. For example, a New
				// event whose default view ID is -1 can be released once a Modify event brings a
				// real ID.
				if (S != null)
				{
					((MPXPropertiesEvent) S.m_createProjectEvent).setProperties((MPXPropertiesEvent) event_Renamed);
					checkSequence(S);
				}
				else
				{
					m_prev.dispatchMPXEvent(event_Renamed);
				}
			}
			else
			{
				m_prev.dispatchMPXEvent(event_Renamed);
			}
		}

		private void  handleMPXViewEvent(MPXObjectEvent event_Renamed)
		{
			System.String verb = event_Renamed.getEventVerb();
			if (verb.Equals("New"))
			{
				// The view's project ID property must hold an Integer, because the value is cast
				// and unboxed without a check.
				int projid = ((java.lang.Integer) ((MPXPropertiesEvent) event_Renamed).getValue(PROPNAME_PROJECTID)).intValue();
				EventSequence S = findEventSequence(projid);
				if (S != null)
				{
					// While the sequence is still pending, a later view New event for the same
					// project replaces this one.
					S.m_createViewEvent = event_Renamed;
					checkSequence(S);
				}
				else
				{
					m_prev.dispatchMPXEvent(event_Renamed);
				}
			}
			else
			{
				m_prev.dispatchMPXEvent(event_Renamed);
			}
		}

		/// <summary>
		/// The sequence is added to the list before its project event is stored, so another thread
		/// can briefly see it with a null project event.
		/// </summary>
		private EventSequence newEventSequence()
		{
			EventSequence S = new EventSequence(this);
			lock (m_sequences)
			{
				m_sequences.addElement(S);
			}
			return S;
		}

		/// <summary>
		/// Linear search by the project event's object ID; the first match wins and null means no
		/// pending project. Sequences whose project event is still null are skipped.
		/// </summary>
		private EventSequence findEventSequence(int projectID)
		{
			lock (m_sequences)
			{
				for (Enumeration e = m_sequences.elements(); e.hasMoreElements(); )
				{
					EventSequence S = (EventSequence) e.nextElement();
					if (S.m_createProjectEvent != null)
					{
						if (S.m_createProjectEvent.getObjectID() == projectID)
						{
							return S;
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Releases a pair only when both events are held and the project's default view ID is not
		/// -1. The project event goes out first, so the next dispatcher sees the project before its
		/// view, and the sequence is removed afterward.
		/// </summary>
		private void  checkSequence(EventSequence S)
		{
			if (S.m_createProjectEvent != null && S.m_createViewEvent != null)
			{
				int viewID = ((java.lang.Integer) ((MPXPropertiesEvent) S.m_createProjectEvent).getValue(PROPNAME_VIEWID)).intValue();

				if (viewID != - 1)
				{
					m_prev.dispatchMPXEvent(S.m_createProjectEvent);
					m_prev.dispatchMPXEvent(S.m_createViewEvent);
					removeEventSequence(S);
				}
			}
		}

		private void  removeEventSequence(EventSequence S)
		{
			lock (m_sequences)
			{
				m_sequences.removeElement(S);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0x8002)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_mgr = null;
			m_prev = null;
			// The list is created here, before the constructor body runs, because every lock below
			// depends on it being non-null.
			m_sequences = new Vector();
		}

		[com.ms.vjsharp.cor.JavaFlags(0x8004)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(0x8001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// Holds one project's New event and, once it arrives, the matching view's New event;
		/// findEventSequence matches entries by the project event's object ID.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x22)]
		[com.ms.vjsharp.cor.InnerAttribute]
		private class EventSequence
		{
			[com.ms.vjsharp.cor.JavaFlags(0x0)]
			internal MPXObjectEvent m_createProjectEvent;
			[com.ms.vjsharp.cor.JavaFlags(0x0)]
			internal MPXObjectEvent m_createViewEvent;
			private com.quavavio.starteam.MPXNewProjectEventFilter enclosingInstance;

			[com.ms.vjsharp.cor.JavaFlags(0x2)]
			internal EventSequence(MPXNewProjectEventFilter enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
				com.ms.vjsharp.lang.ObjectImpl.getClass(enclosingInstance);
				InitBlock();
			}

			[com.ms.vjsharp.cor.JavaFlags(0x8002)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			private void  InitBlock()
			{
				m_createProjectEvent = null;
				m_createViewEvent = null;
			}

			[com.ms.vjsharp.cor.JavaFlags(0x8004)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			protected internal virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(0x8001)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
