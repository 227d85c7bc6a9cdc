using System;
using com.quavavio.starteam;
using java.lang;
using java.util;
using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	public class Label : IWrapper
	{
		/// <summary>
		/// The static constructor runs SDKWrapper.Init before any Label member is used.
		/// </summary>
		static Label() { SDKWrapper.Init(); }

		#region IWrapper

		System.Object IWrapper.Unwrap()
		{
			return m_impl;
		}
    
		#endregion

		#region Forwarded methods

		public override string ToString()
		{
			return m_impl.ToString();
		}

		public override bool Equals(System.Object obj)
		{
			// Non-Label objects, including null, are never equal. Otherwise the wrapped Java
			// labels are compared, and the other label is unwrapped through the implicit operator.
			Elrevia.StarTeam.Label other = obj as Elrevia.StarTeam.Label;
			if(other == null)
				return false;
			return m_impl.Equals((com.quavavio.starteam.Label)other);
		}

		/// <summary>
		/// The hash comes from the wrapped Java label, in line with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}

		#endregion

		#region Adapter pattern

		public static implicit operator com.quavavio.starteam.Label(Label arg)
		{
			// A null wrapper converts to a null Java label, so casting an optional Label is
			// allowed.
			return (arg != null) ? arg.m_impl : null;
		}

		#endregion

		private com.quavavio.starteam.Label m_impl = null;
		public Label(com.quavavio.starteam.Label impl)
		{
			this.m_impl = impl;
		}
		public static Label Wrap(com.quavavio.starteam.Label impl)
		{
			// Wrap maps null to null so Java getters that return no label give a null Label.
			return (impl != null) ? new Label(impl) : null;
		}

		public static int SCOPE_ITEM_ONLY 
		{
			get
			{
				// These scope values are the ones passed to AttachToFolder and DetachFromFolder.
				// ITEM_ONLY is 0, ITEM_AND_CONTENTS is 1 and ITEM_TREE is 2.
				try { return 0; }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}

		public static int SCOPE_ITEM_AND_CONTENTS 
		{
			get
			{
				try { return 1; }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}

		public static int SCOPE_ITEM_TREE 
		{
			get
			{
				try { return 2; }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}

		public static int NEXT_BUILD_ID 
		{
			get
			{
				// NEXT_BUILD_ID is -2, a negative value that cannot clash with the non-negative
				// scope values above.
				try { return -2; }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}

		public virtual System.Object Clone() 
		{
			// Cloning goes through the CacheRef view of the label, and the result is wrapped by
			// the generic wrapper rather than Label.Wrap.
			try { return Wrapper.Wrap(((System.ICloneable)m_impl).Clone()); }
			catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
		}

		public virtual void Remove() 
		{
			try { m_impl.remove(); }
			catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
		}

		public virtual void Update() 
		{
			try { m_impl.update(); }
			catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
		}

		public virtual int[] GetLabeledItemIDs(System.Int32[] itemIDs) 
		{
			// Every Java Throwable in these members is rethrown as the .NET exception that
			// Wrapper.Wrap produces, so callers only need to catch System.Exception types.
			try { return m_impl.getLabeledItemIDs(itemIDs); }
			catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
		}

		public virtual void DetachFromFolder(Folder item, int scope) 
		{
			try { m_impl.detachFromFolder((com.quavavio.starteam.Folder)item, scope); }
			catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
		}

		public virtual void DetachItem(Item item) 
		{
			try { m_impl.detachItem((com.quavavio.starteam.Item)item); }
			catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
		}

		public virtual void MoveItem(Item item) 
		{
			try { m_impl.moveItem((com.quavavio.starteam.Item)item); }
			catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
		}

		public virtual void MoveItem(Item item, int objectID, System.DateTime revisionTime) 
		{
			// The .NET DateTime is converted to the Java date type through OLEDateAdapter before
			// it crosses over.
			try { m_impl.moveItem((com.quavavio.starteam.Item)item, objectID, new OLEDateAdapter(revisionTime)); }

			catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
		}

		public virtual void AttachToFolder(Folder folder, int scope) 
		{
			try { m_impl.attachToFolder((com.quavavio.starteam.Folder)folder, scope); }
			catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
		}

		public virtual void DetachFromItems(System.Int32[] itemIDs) 
		{
			try { m_impl.detachFromItems(itemIDs); }
			catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
		}

		public virtual void AttachToItems(System.Int32[] itemIDs, ViewConfiguration configuration) 
		{
			try { m_impl.attachToItems(itemIDs, (com.quavavio.starteam.ViewConfiguration)configuration); }
			catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
		}

		public virtual void AttachToItem(Item item) 
		{
			try { m_impl.attachToItem((com.quavavio.starteam.Item) item); }
			catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
		}

		public virtual bool IsEqualTo(Label label) 
		{
			try { return m_impl.isEqualTo((com.quavavio.starteam.Label)label); }
			catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
		}

		public virtual Label Copy() 
		{
			// The copy is wrapped again, so callers get a new Label around a new Java label.
			try { return Wrap((com.quavavio.starteam.Label)m_impl.copy()); }
			catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
		}

		public bool IsBuildLabel  
		{
			get
			{
				try { return m_impl.isBuildLabel(); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}

		public bool IsViewLabel  
		{
			get
			{
				try { return m_impl.isViewLabel(); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}

		public bool IsModified  
		{
			get
			{
				try { return m_impl.isModified(); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}

		public bool IsNew  
		{
			get
			{
				try { return m_impl.isNew(); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}

		public int ID  
		{
			get
			{
				try { return m_impl.getID(); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}

		public bool IsLocked  
		{
			get
			{
				try { return m_impl.isLocked(); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
			set
			{
				try { m_impl.setLocked(value); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}

		public string Description  
		{
			get
			{
				try { return m_impl.getDescription(); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
			set
			{
				try { m_impl.setDescription(value); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}

		public int OwningProjectID  
		{
			get
			{
				try { return m_impl.getOwningProjectID(); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}

		public int OwningViewID  
		{
			get
			{
				try { return m_impl.getOwningViewID(); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}

		public bool IsRevisionLabel  
		{
			get
			{
				try { return m_impl.isRevisionLabel(); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}

		public string Name  
		{
			get
			{
				try { return m_impl.getName(); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
			set
			{
				try { m_impl.setName(value); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}

		public System.DateTime RevisionTime  
		{
			get
			{
				// The Java time is converted back to DateTime through OLEDateAdapter's explicit
				// cast.
				try { return (System.DateTime)new OLEDateAdapter(m_impl.getRevisionTime()); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}
		public View View  
		{
			get
			{
				// A new View wrapper is made on every read, and a null Java view gives null.
				try { return Elrevia.StarTeam.View.Wrap((com.quavavio.starteam.View)m_impl.getView()); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}

		public string DebugString  
		{
			get
			{
				try { return m_impl.toDebugString(); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}

		public bool IsDeleted  
		{
			get
			{
				try { return m_impl.isDeleted(); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}

		public System.DateTime Time  
		{
			get
			{
				try { return (System.DateTime)new OLEDateAdapter(m_impl.getTime()); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
			set
			{
				// The setter converts the same way as MoveItem, through OLEDateAdapter.
				try { m_impl.setTime(new OLEDateAdapter(value)); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}
	}
    
	public class LabelCollection : ArrayAdapter, IWrapper
	{
		/// <summary>
		/// One zero-length array is shared by every empty collection and can never be written.
		/// </summary>
		private static com.quavavio.starteam.Label[] EMPTY = new com.quavavio.starteam.Label[0];
		private com.quavavio.starteam.Label[] m_impl = EMPTY;

		/// <summary>
		/// If expressly construct, this LabelCollection will be empty. 
		/// </summary>
		public LabelCollection() { }

		/// <summary>
		/// Construct a new LabelCollection from an array of Label objects.
		/// </summary>
		/// <param name="impl">the array of Label objects</param>
		public LabelCollection(com.quavavio.starteam.Label[] impl)
		{
			// A null array keeps the shared empty array, so the count starts at 0.
			if (impl != null)
				m_impl = impl;
		}

		/// <summary>
		/// Construct a new LabelCollection from an existing LabelCollection.
		/// </summary>
		/// <param name="collection">the LabelCollection to copy from</param>
		public LabelCollection(LabelCollection collection) : base(collection) { }

		/// <summary>
		/// Construct a new LabelCollection from an array of Label.
		/// </summary>
		/// <param name="array">a Label array</param>
		public LabelCollection(Label[] array) : base (array) { }

		/// <summary>
		/// For internal use. (Wrap a com.starteam type)
		/// </summary>
		/// <param name="impl">STUnobject</param>
		public static LabelCollection Wrap(com.quavavio.starteam.Label[] impl)
		{
			return (impl != null) ? new LabelCollection(impl) : null;
		}

		#region Abstract overrides
		protected override int _GetImplElementCount()
		{
			return m_impl.Length;
		}
		protected override object _GetImplElementAt(int i)
		{
			// Each read wraps the Java label anew; a null slot yields null.
			return Label.Wrap(m_impl[i]);
		}
		protected override object _GetValidElement(object obj)
		{
			// Elements added from .NET must be Labels, or the cast throws InvalidCastException.
			return (Label)obj;
		}
		#endregion
		
		#region IWrapper
		System.Object IWrapper.Unwrap()
		{
			// Unwrapping goes through the cast below, so a modified collection is rebuilt first.
			return (com.quavavio.starteam.Label[]) this;
		}
		#endregion

		#region Implicit Operators
		/// <summary>
		/// Cast from a LabelCollection to a com.quavavio.starteam.Label[] type.
		/// </summary>
		/// <param name="arg0">LabelCollection to be cast.</param>
		/// <returns>Destination type.</returns>
		public static implicit operator com.quavavio.starteam.Label[](LabelCollection arg)
		{
			// The Java array is rebuilt only after a .NET-side change, then cached until the next
			// one. Each slot holds the Java label unwrapped by the implicit operator, so a null
			// element becomes a null slot.
			if (arg.Modified)
			{
				arg.m_impl = new com.quavavio.starteam.Label[arg.Count];
				for(int i = 0; i < arg.Count; i++)
				{
					arg.m_impl[i] = (com.quavavio.starteam.Label) arg[i];
				}
				arg.Modified = false;
			}
			return arg.m_impl;
		}

		/// <summary>
		/// Cast from a LabelCollection to a Label[] type.
		/// </summary>
		/// <param name="arg0">LabelCollection to be cast.</param>
		/// <returns>Destination type.</returns>
		public static implicit operator Label[](LabelCollection arg)
		{
			// Every cast allocates a fresh .NET array, separate from the collection.
			Label[] arr = new Label[arg.Count];
			arg.CopyTo(arr,0);
			return arr;
		}
		#endregion

		/// <summary>
		/// Copies all of the elements of this collection to the Label array provided.
		/// </summary>
		/// <param name="array">The array to contain the copy of the collection.</param>
		/// <param name="index">An index in this collection at which the copy will begin.</param>
		public void CopyTo(Label[] array, int index)
		{
			((System.Collections.ICollection)this).CopyTo((System.Array)array,index);
		}

		#region Operations

		new public Label this[int index]
		{
			set { this.SetAt(index, value); }
			get { return (Label)this.GetAt(index); }
		}

		#region IList impl
		public int Add(Label value) { return ((System.Collections.IList)this).Add(value); }
		public bool Contains(Label value) { return ((System.Collections.IList)this).Contains(value); }
		public int IndexOf(Label value) { return ((System.Collections.IList)this).IndexOf(value); }
		public void Insert(int index, Label value) { ((System.Collections.IList)this).Insert(index, value); }
		public void Remove(Label value) { ((System.Collections.IList)this).Remove(value); }
		#endregion IList

		/// <summary>
		/// Concatenate a LabelCollection to the end of this collection.
		/// </summary>
		/// <param name="collection">
		/// A collection of Label objects to concatenate.
		/// </param>
		public LabelCollection Append(LabelCollection collection) 
		{ 
			base.Append(collection); 
			return this;
		}

		/// <summary>
		/// Concatenate a Label[] to the end of this collection.
		/// </summary>
		/// <param name="array">
		/// An array of Label objects to concatenate to this collection.
		/// </param>
		public LabelCollection Append(Label[] array) 
		{ 
			base.Append(array); 
			return this;
		}

		/// <summary>
		/// Sort the items in the collection using the specified comparer.
		/// </summary>
		/// <param name="comparer">
		/// Instance of IComparer which is used to perform the sort.
		/// </param>
		public LabelCollection Sort(System.Collections.IComparer comparer) 
		{ 
			base.Sort(comparer); 
			return this;
		}

		/// <summary>
		/// Reverse the items in the collection.
		/// </summary>
		public LabelCollection Reverse() 
		{ 
			base.Reverse();
			return this;
		}

		/// <summary>
		/// Find the first Label whose id matches the given id.
		/// </summary>
		/// <param name="id">The id to search for.</param>
		/// <returns>
		/// The first matching element.
		/// If no elements match, it will return null.
		/// </returns>
		public Label FindByID(int id)
		{
			foreach(Label i in this)
			{
				// Only the first label with the given ID is returned; later duplicates are never
				// reached.
				if(i.ID == id)
					return i;
			}
			return null;
		}

		class CompareByID : System.Collections.IComparer
		{
			public int Compare(System.Object x, System.Object y) 
			{
				int iX = ((Label)x).ID;
				int iY = ((Label)y).ID;
				// The sign of the difference gives the order: a smaller ID sorts first. For
				// example, IDs 3 and 7 compare as -4.
				return iX - iY;
			}
		}

		/// <summary>
		/// Sort this collection by the Label's int id value.
		/// </summary>
		public LabelCollection SortByID()
		{
			this.Sort(new LabelCollection.CompareByID());
			return this;
		}

		/// <summary>
		/// Find the first Label whose name matches the given name.
		/// </summary>
		/// <param name="name">The name to match.</param>
		/// <param name="bIgnoreCase">
		/// If true name comparison will be case insensitive.
		/// If false it will be case sensitive.
		/// </param>
		/// <returns>
		/// The first matching element.
		/// If no matching element is found, returns null.
		/// </returns>
		public Label FindByName(string name, bool bIgnoreCase)
		{
			foreach(Label i in this)
			{
				// A null Name matches only a null search name, following String.Compare.
				if(System.String.Compare(i.Name, name, bIgnoreCase) == 0)
					return i;
			}
			return null;
		}

		/// <summary>
		/// Access the first Label with the given name; comparison is case-sensitive.
		/// </summary>
		public Label this[string name]
		{
			// Always case-sensitive; use FindByName for a match without case.
			get { return FindByName(name,false); }
		}

		class CompareByName : System.Collections.IComparer
		{
			private bool m_bIgnoreCase = false;
         
			public CompareByName(bool bIgnoreCase) 
			{
				m_bIgnoreCase=bIgnoreCase;
			}
			public int Compare(System.Object x, System.Object y) 
			{
				string sX = ((Label)x).Name;
				string sY = ((Label)y).Name;
				return System.String.Compare(sX,sY,m_bIgnoreCase);
			}
		}     
		/// <summary>
		/// Sort the collection by the name of the Label.
		/// </summary>
		public LabelCollection SortByName(bool bIgnoreCase)
		{
			this.Sort(new LabelCollection.CompareByName(bIgnoreCase));
			return this;
		}
		#endregion
	}

	/// <summary>
	/// Event arguments that wrap a Java label event and are handed to LabelEventSource handlers.
	/// </summary>
	public class LabelEventArgs : System.EventArgs, IWrapper
	{
		static LabelEventArgs() { SDKWrapper.Init(); }

		#region IWrapper

		public System.Object Unwrap()
		{
			return m_impl;
		}
		#endregion

		#region Forwarded methods

		public override System.String ToString()
		{
			return m_impl.ToString();
		}
		public override System.Boolean Equals(System.Object obj)
		{
			return m_impl.Equals(obj is IWrapper ? ((IWrapper)obj).Unwrap() : obj);
		}
		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}
		#endregion Forwarded methods

		#region Adapter pattern

		public static implicit operator com.quavavio.starteam.LabelEvent(LabelEventArgs arg)
		{
			return (arg != null) ? arg.m_impl : null;
		}
		#endregion

		private com.quavavio.starteam.LabelEvent m_impl = null;
		/// <summary>
		/// Only this assembly creates these, when the Java listener reports an event.
		/// </summary>
		internal LabelEventArgs(com.quavavio.starteam.LabelEvent impl)
		{
			this.m_impl = impl;
		}

		public Label Label
		{
			get
			{
				// Each read returns a new Label wrapper around the event's Java label.
				try { return Elrevia.StarTeam.Label.Wrap((com.quavavio.starteam.Label)m_impl.getLabel()); }
				catch (java.lang.Throwable e) { throw Wrapper.Wrap(e); }
			}
		}
	}

	/// <summary>
	/// Turns the Java listener callbacks into three .NET events. The Java listener stays registered
	/// only while at least one handler is subscribed.
	/// </summary>
	public abstract class LabelEventSource
	{
		public delegate void Handler(LabelEventSource source, LabelEventArgs e);

		/// <summary>
		/// Subclasses connect the shared listener to their own Java object; these are called only
		/// from attach and detach.
		/// </summary>
		internal abstract void addListener(com.quavavio.starteam.LabelListener L);
		internal abstract void removeListener(com.quavavio.starteam.LabelListener L);

		private object m_parent = null;

		private Handler m_LabelDeletedHandler = null;
		private Handler m_LabelChangedHandler = null;
		private Handler m_LabelAddedHandler = null;

		private MyListener m_listener = null;

		/// <summary>
		/// Parent is stored only for callers to read back; this class never uses it.
		/// </summary>
		internal LabelEventSource(object parent)
		{
			m_parent = parent;
		}

		public object Parent
		{
			get { return m_parent; }
		}

		public event Handler OnLabelDeleted
		{
			add
			{
				m_LabelDeletedHandler += value;
				// The Java listener is shared by all three events. It is registered while any
				// handler exists, and attach ignores a second call, so adding to a second event
				// does not register it again.
				if(NumHandlers > 0)
					attach();
			}
			remove
			{
				if(NumHandlers > 0)
				{
					m_LabelDeletedHandler -= value;
					// The listener is removed only when the last handler across all three events
					// is gone.
					if(NumHandlers == 0)
						detach();
				}
			}
		}
		public event Handler OnLabelChanged
		{
			add
			{
				m_LabelChangedHandler += value;
				if(NumHandlers > 0)
					attach();
			}
			remove
			{
				if(NumHandlers > 0)
				{
					m_LabelChangedHandler -= value;
					if(NumHandlers == 0)
						detach();
				}
			}
		}
		public event Handler OnLabelAdded
		{
			add
			{
				m_LabelAddedHandler += value;
				if(NumHandlers > 0)
					attach();
			}
			remove
			{
				if(NumHandlers > 0)
				{
					m_LabelAddedHandler -= value;
					if(NumHandlers == 0)
						detach();
				}
			}
		}

		private int NumHandlers
		{
			get
			{
				int handlerCount = 0;
				// GetInvocationList counts each subscription, so a delegate added twice counts as
				// 2 and needs two removals.
				if(m_LabelDeletedHandler != null) handlerCount += m_LabelDeletedHandler.GetInvocationList().Length;
				if(m_LabelChangedHandler != null) handlerCount += m_LabelChangedHandler.GetInvocationList().Length;
				if(m_LabelAddedHandler != null) handlerCount += m_LabelAddedHandler.GetInvocationList().Length;
				return handlerCount;
			}
		}
		private void attach()
		{
			// Registration happens at most once. m_listener is set only after addListener returns,
			// so if that call throws, the next subscription tries again.
			if(m_listener == null)
			{
				MyListener L = new MyListener(this);
				addListener(L);
				m_listener = L;
			}
		}
		private void detach()
		{
			if(m_listener != null)
			{
				// Clearing m_listener lets a later subscription register a fresh listener.
				removeListener(m_listener);
				m_listener = null;
			}
		}

		private class MyListener : com.quavavio.starteam.LabelListener
		{
			private LabelEventSource m_src = null;

			internal MyListener(LabelEventSource src)
			{
				m_src = src;
			}
			#region StarTeam methods
			public void labelDeleted(com.quavavio.starteam.LabelEvent e)
			{
				// The handler can be null here while others keep the listener attached, for
				// example when only OnLabelAdded has subscribers.
				if(m_src.m_LabelDeletedHandler != null)
				{
					// Each Java event gets its own args object, which wraps the event without
					// copying it.
					LabelEventArgs ea = new LabelEventArgs(e);
					m_src.m_LabelDeletedHandler(m_src, ea);
				}
			}
			public void labelChanged(com.quavavio.starteam.LabelEvent e)
			{
				if(m_src.m_LabelChangedHandler != null)
				{
					LabelEventArgs ea = new LabelEventArgs(e);
					m_src.m_LabelChangedHandler(m_src, ea);
				}
			}
			public void labelAdded(com.quavavio.starteam.LabelEvent e)
			{
				if(m_src.m_LabelAddedHandler != null)
				{
					LabelEventArgs ea = new LabelEventArgs(e);
					m_src.m_LabelAddedHandler(m_src, ea);
				}
			}
			#endregion
		}
	}
}
