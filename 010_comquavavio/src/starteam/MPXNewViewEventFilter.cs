/*
 * Holds back the events that announce a new view until the related events have arrived, then
 * forwards them together, in a fixed order, to the dispatcher it wraps. A view "New" event opens
 * an EventSequence. A view "Modify" then fills in its properties, a folder "New" whose view-ID
 * property matches attaches a folder event, and a folder-hierarchy "Modify" for the view's root
 * folder attaches the hierarchy event. After each addition checkSequence decides whether the group
 * is complete; if it is, it forwards the view, folder and hierarchy events in that order and drops
 * the sequence. Events that match no open sequence pass straight through, and access to the list
 * of open sequences is done under a lock on that list.
 */
namespace com.quavavio.starteam
{
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using Enumeration = java.util.Enumeration;
using Vector = java.util.Vector;

/// <summary>
/// Class MPXNewViewEventFilter.
/// </summary>
[JavaFlags(32), JavaInterfaces("1;com/quavavio/starteam/MPXEventDispatcher;")] 
internal class MPXNewViewEventFilter : MPXEventDispatcher
{
	/// <summary>
	/// Maps class IDs to type names and supplies the type and property names that the constructor
	/// caches.
	/// </summary>
	private Server_CacheManager m_mgr;

	[JavaFlags(18)] 
	private String TYPENAME_VIEW;

	[JavaFlags(18)] 
	private String TYPENAME_FOLDER;

	[JavaFlags(18)] 
	private String PROPNAME_VIEWID;

	[JavaFlags(18)] 
	private String PROPNAME_FLAGS;

	[JavaFlags(18)] 
	private String PROPNAME_ROOTFOLDER;

	/// <summary>
	/// Downstream dispatcher that receives both the pass-through events and the events of completed
	/// sequences.
	/// </summary>
	private MPXEventDispatcher m_prev;
	/// <summary>
	/// Open sequences in creation order; each lookup returns the first one that matches.
	/// </summary>
	private Vector m_sequences;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="MPXNewViewEventFilter"/> class.
	/// </summary>
	/// <param name="mgr">Manager object of this filter.</param>
	/// <param name="dispatcher">Event dispatcher.</param>
	public MPXNewViewEventFilter(Server_CacheManager mgr, MPXEventDispatcher dispatcher)
	{
		// Must run first, because it creates the sequence list and resets the fields that are
		// assigned below.
		initFields();
		m_prev = dispatcher;
		m_mgr = mgr;
		
		// The names are read once here, so every later comparison and property lookup uses the
		// names the manager gave at construction time.
		TypeNames typeNames = mgr.getTypeNames();
		PropertyNames propertyNames = mgr.getPropertyNames();
		TYPENAME_VIEW = typeNames.VIEW;
		TYPENAME_FOLDER = typeNames.FOLDER;
		PROPNAME_VIEWID = propertyNames.VIEW_ID;
		PROPNAME_FLAGS = propertyNames.VIEW_FLAGS;
		PROPNAME_ROOTFOLDER = propertyNames.VIEW_ROOT_MEMBER_ID;
	}
	
	public virtual void dispatchMPXEvent(MPXEvent @event)
	{
		if (@event is MPXObjectEvent)
		{
			MPXObjectEvent objEvent = (MPXObjectEvent) @event;
			String typeName = m_mgr.toTypeName(objEvent.getClassID());
			if (StringImpl.equals(TYPENAME_VIEW, typeName))
			{
				handleMPXViewEvent(objEvent);
			}
			else if (StringImpl.equals(TYPENAME_FOLDER, typeName))
			{
				handleMPXFolderEvent(objEvent);
			}
			else
			{
				m_prev.dispatchMPXEvent(@event);
			}
		}
		else if (@event is MPXFolderHierarchyEvent)
		{
			// Folder-hierarchy events come here no matter what their class ID is, because they are
			// recognised by their type.
			MPXFolderHierarchyEvent fhe = (MPXFolderHierarchyEvent) @event;
			handleMPXFolderHierarchyEvent(fhe);
		}
		else
		{
			m_prev.dispatchMPXEvent(@event);
		}
	}
	
	/// <summary>
	/// A "New" event always opens a sequence, and checkSequence forwards it at once if the event
	/// already carries a root folder ID and has no folder event waiting.
	/// </summary>
	private void handleMPXViewEvent(MPXObjectEvent @event)
	{
		String verb = @event.getEventVerb();
		
		if (StringImpl.equals(verb, "New"))
		{
			EventSequence S = this.newEventSequence();
			S.m_createViewEvent = @event;
			checkSequence(S);
		}
		else if (StringImpl.equals(verb, "Modify"))
		{
			int viewID = @event.getObjectID();
			EventSequence S = findEventSequenceForView(viewID);
			if (S != null)
			{
				((MPXPropertiesEvent) (S.m_createViewEvent)).setProperties((MPXPropertiesEvent) @event);
				checkSequence(S);
				// Generally speaking, we won't get a FolderHierarchy event for a
				// brand new view (e.g. the blank view). In this case, we simulate
				// the event ourself. Note: we're only interested in the case where
				// the root folder exists (i.e. != -1).
				if (S.m_createFolderEvent != null && S.m_folderHierarchyEvent == null && isBlankView(@event))
				{
					// This is read from the Modify event, which now also backs the stored view
					// event's properties.
					int rootFolderID = ((java.lang.Integer) ((MPXPropertiesEvent) (@event)).getValue(PROPNAME_ROOTFOLDER)).intValue();
					if (rootFolderID != - 1)
					{
						MPXFolderHierarchyEvent FhEvent = new MPXFolderHierarchyEvent(rootFolderID);
						// Dispatching through this filter instead of m_prev sends the synthetic
						// event through handleMPXFolderHierarchyEvent, the same path a server-sent
						// hierarchy event takes.
						dispatchMPXEvent(FhEvent);
					}
				}
			}
			else
			{
				m_prev.dispatchMPXEvent(@event);
			}
		}
		else
		{
			m_prev.dispatchMPXEvent(@event);
		}
	}
	
	/// <summary>
	/// A view counts as blank when its flags property is 0 or has bit 0x8 set; for example, flags 9
	/// gives true and flags 4 gives false.
	/// </summary>
	private bool isBlankView(MPXObjectEvent @event)
	{
		int flags = ((java.lang.Integer) ((MPXPropertiesEvent) (@event)).getValue(PROPNAME_FLAGS)).intValue();
		if (flags == 0)
		{
			return true;
		}
		return (flags & 0x8) == 0x8;
	}
	
	/// <summary>
	/// Only folder "New" events whose view-ID property names an open sequence are held; a second
	/// such event replaces the first.
	/// </summary>
	private void handleMPXFolderEvent(MPXObjectEvent @event)
	{
		String verb = @event.getEventVerb();
		
		if (StringImpl.equals(verb, "New"))
		{
			int viewID = ((java.lang.Integer) ((MPXPropertiesEvent) (@event)).getValue(PROPNAME_VIEWID)).intValue();
			EventSequence S = findEventSequenceForView(viewID);
			if (S != null)
			{
				S.m_createFolderEvent = @event;
				checkSequence(S);
			}
			else
			{
				m_prev.dispatchMPXEvent(@event);
			}
		}
		else
		{
			m_prev.dispatchMPXEvent(@event);
		}
	}
	
	/// <summary>
	/// Only "Modify" events whose folder ID equals an open sequence's root folder are held, and
	/// each one is marked with setIsCreateViewEvent before it is stored.
	/// </summary>
	private void handleMPXFolderHierarchyEvent(MPXFolderHierarchyEvent @event)
	{
		String verb = @event.getEventVerb();
		if (StringImpl.equals(verb, "Modify"))
		{
			int folderID = @event.getFolderID();
			EventSequence S = findEventSequenceForFolder(folderID);
			if (S != null)
			{
				@event.setIsCreateViewEvent();
				S.m_folderHierarchyEvent = @event;
				checkSequence(S);
			}
			else
			{
				m_prev.dispatchMPXEvent(@event);
			}
		}
		else
		{
			m_prev.dispatchMPXEvent(@event);
		}
	}
	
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
	/// Returns the first open sequence whose view event has this object ID, or null if there is
	/// none.
	/// </summary>
	private EventSequence findEventSequenceForView(int viewID)
	{
		Enumeration e;
		lock (m_sequences)
		{
			e = m_sequences.elements();
			while (e.hasMoreElements())
			{
				EventSequence S = (EventSequence) e.nextElement();
				if (S.m_createViewEvent != null && S.m_createViewEvent.getObjectID() == viewID)
				{
					return S;
				}
			}
		}
		return null;
	}
	
	private EventSequence findEventSequenceForFolder(int folderID)
	{
		// -1 is what getRootFolderID returns when there is no root folder, so it must not match a
		// sequence that still lacks one.
		if (folderID != - 1)
		{
			Enumeration e;
			lock (m_sequences)
			{
				e = m_sequences.elements();
				while (e.hasMoreElements())
				{
					EventSequence S = (EventSequence) e.nextElement();
					if (folderID == getRootFolderID(S))
					{
						return S;
					}
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Returns -1 when the sequence has no view event yet or its properties have no root-folder
	/// entry.
	/// </summary>
	private int getRootFolderID(EventSequence S)
	{
		if (S.m_createViewEvent != null)
		{
			java.lang.Integer ID = (java.lang.Integer) ((MPXPropertiesEvent) S.m_createViewEvent).getValue(PROPNAME_ROOTFOLDER);
			if (ID != null)
			{
				return ID.intValue();
			}
		}
		
		return - 1;
	}
	
	private void checkSequence(EventSequence S)
	{
		// Check for complete sequence.
		if (getRootFolderID(S) == - 1)
		{
			// Without a root folder ID the view is not ready, so nothing is forwarded yet.
			return ;
		}
		
		if (S.m_createFolderEvent != null && S.m_folderHierarchyEvent == null)
		{
			// A folder event with no hierarchy event means the group is still waiting. For
			// example, view New with root 42 plus folder New is held, and a hierarchy Modify for
			// folder 42 then forwards all three; a sequence with no folder event is forwarded
			// without one.
			return ;
		}
		
		m_prev.dispatchMPXEvent(S.m_createViewEvent);
		if (S.m_createFolderEvent != null)
		{
			m_prev.dispatchMPXEvent(S.m_createFolderEvent);
		}
		if (S.m_folderHierarchyEvent != null)
		{
			m_prev.dispatchMPXEvent(S.m_folderHierarchyEvent);
		}
		
		// Removing the sequence after forwarding stops later events for the same view from
		// matching it again.
		removeEventSequence(S);
	}
	
	private void removeEventSequence(EventSequence S)
	{
		lock (m_sequences)
		{
			m_sequences.removeElement(S);
		}
	}
	
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[JavaFlags(32770)] 
	private void  initFields()
	{
		m_mgr = null;
		m_prev = null;
		// This list is also the lock object for every access to the open sequences.
		m_sequences = new Vector();
	}
	
	[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")] 
	[JavaFlags(32772)] 
	protected internal virtual Object MemberwiseClone()
	{
		ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
	
	[JavaFlags(32769)] 
	public  override String ToString()
	{
		return ObjectImpl.jloToString(this);
	}
	
	/// <summary>
	/// Class MPXNewViewEventFilter.EventSequence.
	/// </summary>
	[JavaFlags(34), InnerAttribute()] 
	private class EventSequence
	{
		/// <summary>
		/// Events held for one new view; each field stays null until its event arrives.
		/// </summary>
		[JavaFlags(0)] 
		internal MPXObjectEvent m_createViewEvent;

		[JavaFlags(0)] 
		internal MPXObjectEvent m_createFolderEvent;

		[JavaFlags(0)] 
		internal MPXFolderHierarchyEvent m_folderHierarchyEvent;
		private MPXNewViewEventFilter m_outer;

		[JavaFlags(2)] 
		internal EventSequence(MPXNewViewEventFilter outer) : base()
		{
			m_outer = outer;
		
			ObjectImpl.getClass(outer);
			
			this.initFields();
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Advanced), JavaFlags(32770)] 
		private void  initFields()
		{
			m_createViewEvent = null;
			m_createFolderEvent = null;
			m_folderHierarchyEvent = null;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)] 
		protected internal virtual Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(32769)] 
		public  override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
}
